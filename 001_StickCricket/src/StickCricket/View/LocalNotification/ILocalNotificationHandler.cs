/*
 * Local notification contract: schedule one after a delay with a title, a message and an icon
 * colour, or cancel or clear all.
 */
using System;
using UnityEngine;

namespace StickCricket.View.LocalNotification
{
    public interface ILocalNotificationHandler
    {
        void Initialise();
        void SetNotification( TimeSpan delay, string title, string message, Color smallIconColor );
        void CancelAll();
        void ClearAll();
    }
}
