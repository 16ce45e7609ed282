/*
 * Gacha constants read from the remote config Gacha JSON by JsonUtility.
 */
namespace StickCricket.Logic.Gacha
{
	public class GachaConfigData
	{
		public int FreeRefreshTimeInMinutes;
		public int RunsGachaCap;
		public int RunsGachaCost;
	}
}
