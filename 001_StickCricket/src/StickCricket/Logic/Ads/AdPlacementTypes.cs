/*
 * Names ad placements, with the two test placements at 0 and 1.
 */
namespace StickCricket.Logic.Ads
{
    public enum AdPlacementTypes
    {
        TestRewarded,
        TestInterstitial,
        RewardedAdvertising,
        DisplayAdvertising,
    }
}
