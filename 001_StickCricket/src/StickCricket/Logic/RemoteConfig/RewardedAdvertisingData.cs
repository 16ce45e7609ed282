/*
 * Fields serialised into the rewarded_advertising JSON, filled by default from spreadsheet
 * constants.
 */
namespace StickCricket.Logic.RemoteConfig
{
	public class RewardedAdvertisingData
	{
		public int					ExtraDailyBonusLimit;
		public int					ExtraDailyBonusAmount;
	}
}
