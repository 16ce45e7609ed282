/*
 * Analytics labels for where a collected bonus came from: the daily bonus or a rewarded video.
 */
namespace StickCricket.Logic.Utility.Analytics
{
    public enum CollectedBonusType
    {
        DailyBonus,
        RewardedVideo,
    }
}
