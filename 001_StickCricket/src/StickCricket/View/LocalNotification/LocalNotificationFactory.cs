namespace StickCricket.View.LocalNotification
{
    /// <summary>
    /// Local Notification Factory
    /// </summary>
    public static class LocalNotificationFactory
    {
        /// <summary>
        /// Used to create a platform based INotificationHandler 
        /// </summary>
        /// <returns></returns>
        public static ILocalNotificationHandler Create()
        {
            // Every call returns a new Android handler.
            return new AndroidLocalNotificationHandler();
        }
    }
}
