/*
 * Push notification contract whose only member initialises the handler.
 */
namespace PriveZa.PushNotifications
{
    public interface IPushNotificationHandler
    {
        void Initialise();
    }
}
