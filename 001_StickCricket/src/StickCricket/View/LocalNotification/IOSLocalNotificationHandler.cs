using System;
using UnityEngine;
#if UNITY_IOS
using Unity.Notifications.iOS;
#endif
namespace StickCricket.View.LocalNotification
{
    /// <summary>
    /// iOS Local Notification Handler
    /// </summary>
    public class IOSLocalNotificationHandler:ILocalNotificationHandler
    {
        public void Initialise()
        {
        }

        public void CancelAll()
        {
        }

        public void ClearAll()
        {
            
        }

        public void SetNotification(System.TimeSpan delay,
        string title,
        string message,
        Color smallIconColor)
        {
        }
    }
}
