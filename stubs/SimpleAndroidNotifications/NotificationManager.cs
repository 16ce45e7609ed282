// Stands in for the Simple Android Notifications plugin (Assets.SimpleAndroidNotifications): there is
// no device, so scheduled notifications are kept in a list and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell,
    }

    /// <summary>A scheduled notification.</summary>
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public Color SmallIconColor;
        public NotificationIcon SmallIcon;
    }

    public static class NotificationManager
    {
        private static readonly List<NotificationParams> ScheduledNotifications = new List<NotificationParams>();
        private static int _lastId;

        /// <summary>The notifications scheduled and not cancelled.</summary>
        public static IReadOnlyList<NotificationParams> Scheduled { get { return ScheduledNotifications; } }

        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            var notification = new NotificationParams
            {
                Id = ++_lastId,
                Delay = delay,
                Title = title,
                Message = message,
                SmallIconColor = smallIconColor,
                SmallIcon = smallIcon,
            };
            ScheduledNotifications.Add(notification);
            Debug.LogFormat("[Notifications] #{0} \"{1}\" in {2}", notification.Id, title, delay);
            return notification.Id;
        }

        public static void CancelAll()
        {
            Debug.LogFormat("[Notifications] cancelled {0} scheduled", ScheduledNotifications.Count);
            ScheduledNotifications.Clear();
        }

        /// <summary>Nothing is ever shown without a device, so there is nothing to clear.</summary>
        public static void CancelAllDisplayed()
        {
            Debug.LogFormat("[Notifications] cleared displayed");
        }
    }
}
