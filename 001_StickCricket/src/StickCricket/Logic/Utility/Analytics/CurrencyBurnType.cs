/*
 * Analytics labels for why currency was spent or lost, such as entering a challenge or losing a
 * match.
 */
namespace StickCricket.Logic.Utility.Analytics
{
    public enum CurrencyBurnType
    {
        ChallengeEntered,
        UniformAcquired,
        SoftPurchase,
        FastTrackBox,
        StoreGachaPurchase,
        MatchLost,
        MatchDisconnected,
    }
}
