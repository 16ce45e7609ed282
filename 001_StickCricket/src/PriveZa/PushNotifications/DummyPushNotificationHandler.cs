/*
 * Push notification handler whose Initialise only writes an info log line and registers nothing.
 */
namespace PriveZa.PushNotifications
{
    using Tech.General;

    public class DummyPushNotificationHandler : IPushNotificationHandler
    {
        public DummyPushNotificationHandler()
        {
        }

        public void Initialise()
        {
            Log.Info("DummyPushNotificationHandler => Initialise");
        }
    }
}
