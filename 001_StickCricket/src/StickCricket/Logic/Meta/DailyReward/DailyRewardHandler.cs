/*
 * Reads its counters through the data property, which fetches the MetaDataModel from player data
 * on every access, so the state lives in player data rather than in this object. Update has to run
 * regularly to roll the day over. WatchAd shows the ad, and onAdWatched then pays, counts, saves
 * and notifies.
 */
using System;
using Newtonsoft.Json;
using StickCricket.Logic.Ads;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.RemoteConfig;
using StickCricket.Logic.Utility.Analytics;

namespace StickCricket.Logic.Meta.DailyReward
{
    /// <summary>
    /// Soft currency for watching a rewarded ad, a set number of times a day. The first reward of
    /// the day is the daily bonus, later ones the video amount; the count resets at midnight.
    /// </summary>
    public class DailyRewardHandler
    {
        public event Action StateChanged;

        /// <summary>
        /// Every watch counts toward the limit, including the daily bonus. With a limit of 3, the
        /// player gets the bonus plus two video rewards.
        /// </summary>
        public bool CanCollectReward => data.CurrentWatches < AdData.ExtraDailyBonusLimit;

        private DailyRewardData data => Globals.PlayerData.GetDataModel<MetaDataModel>().DailyRewardsData;

        private readonly RewardedAdvertisingData AdData;

        public DailyRewardHandler()
        {
            // The limit and video amount are parsed only once, here, so later remote config
            // changes reach this object only when a new handler is built.
            AdData = JsonConvert.DeserializeObject<RewardedAdvertisingData>(Globals.RemoteConfigManager.ConstantsData.RewardedAdvertising);
        }

        public int GetRewardAmount()
        {
            return data.HasCollectedFreeReward ? AdData.ExtraDailyBonusAmount : Globals.RemoteConfigManager.ConstantsData.DailyRewardBonus;
        }

        public string GetTimeLeft()
        {
            var timeLeft = data.ResetTime - DateTime.Now;
            // Casting TotalHours keeps hours past 24 in the first field; 5 h 3 min 7 s left shows
            // as 05:03:07.
            return $"{(int)timeLeft.TotalHours:00}:{timeLeft.Minutes:00}:{timeLeft.Seconds:00}";
        }

        public void Update()
        {
            if (DateTime.Now < data.ResetTime)
            {
                return;
            }

            data.CurrentWatches = 0;
            data.HasCollectedFreeReward = false;
            // Next local midnight, not 24 hours from now, so the day ends at the calendar boundary
            // however late Update runs.
            data.ResetTime = DateTime.Today.AddDays(1);
            Globals.PlayerData.Save();
            StateChanged?.Invoke();
        }

        public void WatchAd()
        {
            if (!CanCollectReward)
            {
                return;
            }

            Globals.AdsManager.ShowRewardedAd(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.RewardedAdvertising), onAdWatched);
        }

        private void onAdWatched()
        {
            int amount = GetRewardAmount();
            // Amount and earn type are both read before the flag is set, so the day's first watch
            // pays and logs the daily bonus.
            var earnType = data.HasCollectedFreeReward ? CurrencyEarnType.RewardedVideo : CurrencyEarnType.DailyBonus;
            data.CurrentWatches++;
            data.HasCollectedFreeReward = true;
            Globals.ConsumablesManager.AddConsumable(ConsumableType.SoftCurrency, amount);
            AnalyticsUtility.LogCurrencyEarned(ConsumableType.SoftCurrency, earnType, amount);
            Globals.PlayerData.Save();
            StateChanged?.Invoke();
        }
    }
}
