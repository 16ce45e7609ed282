/*
 * Pairs a store identifier with the version entries listed for it in the rating prompt config.
 */
namespace StickCricket.Logic.RemoteConfig
{
	public class RemoteConfigPlatformVersionsData
	{
		public string											StoreID;
		public RemoteConfigVersionControlData[]					Versions;
	}
}
