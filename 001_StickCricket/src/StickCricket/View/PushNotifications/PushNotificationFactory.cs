/*
 * Chooses the push notification handler by platform: Firebase on Android and iOS players, and the
 * dummy handler everywhere else, including the editor.
 */
using PriveZa.PushNotifications;
using UnityEngine;

namespace StickCricket.View.PushNotifications
{
    public static class PushNotificationFactory
    {
        public static IPushNotificationHandler Create()
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                return new FirebasePushNotificationHandler();
            
            return new DummyPushNotificationHandler();
        }
    }
}
