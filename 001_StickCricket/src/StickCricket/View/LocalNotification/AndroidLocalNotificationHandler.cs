/*
 * Android notification backend that passes scheduling and cancelling straight to
 * NotificationManager. It needs no setup, so Initialise does nothing.
 */
using Assets.SimpleAndroidNotifications;
using UnityEngine;

namespace StickCricket.View.LocalNotification
{
    /// <summary>
    /// Android local notification handler
    /// </summary>
    public class AndroidLocalNotificationHandler : ILocalNotificationHandler
    {
        public void Initialise()
        { }

        public void SetNotification(System.TimeSpan delay,
        string title,
        string message,
        Color smallIconColor)
        {
            // Shows the app icon with a bell small icon tinted by smallIconColor.
            NotificationManager.SendWithAppIcon(delay, title, message, smallIconColor, NotificationIcon.Bell);
        }

        public void CancelAll() => NotificationManager.CancelAll();
        /// <summary>
        /// Removes notifications already on display, whereas CancelAll cancels those still
        /// scheduled.
        /// </summary>
        public void ClearAll() => NotificationManager.CancelAllDisplayed();
    }
}
