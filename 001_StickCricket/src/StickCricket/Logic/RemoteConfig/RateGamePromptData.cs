/*
 * Holds the deserialised rating prompt settings and answers whether a store and app version appear
 * in its version list.
 */
namespace StickCricket.Logic.RemoteConfig
{
	public class RateGamePromptData
	{
		public int[]							TotalWinsBeforeShowing;
		public RemoteConfigPlatformVersionsData[]	VersionControl;

		public RateGamePromptData(int[] wins, RemoteConfigPlatformVersionsData[] versions)
		{
			TotalWinsBeforeShowing	= wins;
			VersionControl			= versions;
		}

		/// <summary>
		/// Finds the first store entry whose StoreID equals platformID and returns true if any of
		/// its versions equals versionID exactly. The break stops at that first store, so later
		/// entries with the same ID are never checked. Against the default, ("google","0.0.1")
		/// gives true and ("google","0.0.2") gives false.
		/// </summary>
		public bool CanShowPromptForPlatformAndVersion(string platformID, string versionID)
		{
			for (int i = 0; i < VersionControl.Length; i++)
			{
				if (VersionControl[i].StoreID == platformID)
				{

					for (int j = 0; j < VersionControl[i].Versions.Length; j++)
					{
						
						if (VersionControl[i].Versions[j].Version == versionID)
						{
							return true;
						}
					}

					break;
				}
			}

			return false;
		}
	}
}
