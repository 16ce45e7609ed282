/*
 * Analytics labels for how currency was earned, covering bonuses, match wins, purchases and gacha
 * sources.
 */
namespace StickCricket.Logic.Utility.Analytics
{
    public enum CurrencyEarnType
    {
        DailyBonus,
        RewardedVideo,
        MatchWon,
        UseHardToPurchase,
        ShopHardPurchase,
        FreeGacha,
        RunsGacha,
        WinGacha,
        StoreGacha

    }
}
