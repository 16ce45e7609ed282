/*
 * Fields serialised into the local_notifications default JSON: title and description pairs for
 * three notifications, plus a reminder delay in minutes.
 */
namespace StickCricket.Logic.RemoteConfig
{
	internal class NotificationConfigData
	{
		public string	FreeBoxTitle;
		public string	FreeBoxDescription;
		
		public string	BoxSlotReadyTitle;
		public string	BoxSlotReadyDescription;
		
		public string	BoxNotUnlockingTitle;
		public string	BoxNotUnlockingDescription;
		public int		BoxNotUnlockingDelayInMinutes;
	}
}
