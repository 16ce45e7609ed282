/*
 * Local notification handler whose calls only log: setting, cancelling and clearing notifications
 * each write an info line, and Initialise does nothing.
 */
namespace PriveZa.LocalNotification
{
    using StickCricket.View.LocalNotification;
    using Tech.General;
    using UnityEngine;

    public class DummyLocalNotificiationHandler : ILocalNotificationHandler
    {
        public DummyLocalNotificiationHandler()
        {
        }

        public void Initialise()
        {
        }

        /// <summary>
        /// No notification is scheduled, and the delay, title, message and colour do not appear in
        /// the log line.
        /// </summary>
        public void SetNotification(System.TimeSpan delay, string title, string message, Color smallIconColor)
        {
            Log.Info("DummyLocalNotificationHandler => Set Notification");
        }

        public void CancelAll()
        {
            Log.Info("DummyLocalNotificationHandler => Cancel Notification");
        }

        public void ClearAll()
        {
            Log.Info("DummyLocalNotificationHandler => ClearAll Notification");
        }
    }
}
