/*
 * Hooks the Firebase messaging token and message events and only logs what arrives: the
 * registration token and the sender of each message. Nothing is subscribed until Initialise runs,
 * and each call to it adds the handlers again.
 */
using Firebase.Messaging;
using PriveZa.PushNotifications;
using Tech.General;

namespace StickCricket.View.PushNotifications
{
    public class FirebasePushNotificationHandler : IPushNotificationHandler
    {
        public FirebasePushNotificationHandler()
        {
        }

        public void Initialise()
        {
            FirebaseMessaging.TokenReceived += onTokenReceived;
            FirebaseMessaging.MessageReceived += onMessageReceived;

            Log.Info("FirebasePushNotificiationHandler => Initilaised");
        }

        private void onTokenReceived(object sender, TokenReceivedEventArgs token)
        {
            Log.Info("Received Registration Token: " + token.Token);
        }

        private void onMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            Log.Info("Received a new message from: " + e.Message.From);
        }
    }
}
