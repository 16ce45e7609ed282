/*
 * Forwards notification calls to the platform handler given at construction. Each time a
 * notification is scheduled, it logs the due time in both UTC and local time. After Initialise,
 * every resume of the app cancels all scheduled notifications and clears all displayed ones
 * through the handler.
 */
using System;
using StickCricket.Logic.Core;
using Tech.General;
using UnityEngine;

namespace StickCricket.View.LocalNotification
{
    public class LocalNotificationManager : ILocalNotificationHandler
    {

        private readonly ILocalNotificationHandler Handler;

        public LocalNotificationManager(ILocalNotificationHandler handler)
        {
            Handler = handler;
        }

        public void Initialise()
        {
            // Must be called for resume clearing to work; each extra call adds another
            // subscription.
            Globals.OnAppPausedUtility.OnAppPaused +=  onPaused;
        }



        public void CancelAll() => Handler.CancelAll();
        public void ClearAll() => Handler.ClearAll();

        public void SetNotification(System.TimeSpan delay,
                                   string title,
                                   string message,
                                   Color smallIconColor)
        {
            Handler.SetNotification(delay,title,message, smallIconColor);
            // The due time is computed only for the log. For example, a 90-minute delay logs the
            // current time plus 90 minutes, while the actual scheduling is done by the handler.
            Log.Info("UTC Notification : " + title + " To Show at : " + DateTime.UtcNow.AddMinutes(delay.TotalMinutes) +  " Current Time is : " + DateTime.UtcNow);

            Log.Info("Local Notification : " + title + " To Show at : " + ((DateTime.Now.AddMinutes(delay.TotalMinutes))) +  " Current Time is : " + DateTime.Now);
        }
        
        void onPaused(bool paused)
        {
            // Runs only on resume, not on pause, so notifications scheduled while the app is in
            // the background stay pending.
            if (paused == false)
            {
                CancelAll();
                ClearAll();
            }
        }
    }
}
