/*
 * Tracks a tally of runs that can be spent on a runs box. AddRuns grows the tally up to a
 * configured cap. CollectBox spends the configured cost, grants the box's rewards at once, hands
 * the box to the reward screen model and switches to that screen. Both methods raise RunsChanged.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Utility.Analytics;
using Tech.General;
using UnityEngine;

namespace StickCricket.Logic.Gacha
{
    public class RunsGachaManager
    {
        public event Action GachaOpened;
        public event Action RunsChanged;

        public readonly int CollectCost;

        public int CurrentRunsTally { get; private set; }

        public bool CanCollect => CurrentRunsTally >= CollectCost;
        
        private readonly int MaxRunsTally;
        
        public RunsGachaManager(GachaConfigData data, int runs)
        {
            MaxRunsTally = data.RunsGachaCap;
            CollectCost = data.RunsGachaCost;

            CurrentRunsTally = runs;
        }

        public void AddRuns(int runs)
        {
            // Zero or negative amounts are ignored, so the tally never goes down here and no
            // RunsChanged fires.
            if (runs <= 0)
            {
                return;
            }
            
            CurrentRunsTally += runs;
            // Runs beyond the cap are lost: with a cap of 1000 and a tally of 950, adding 100
            // leaves 1000.
            CurrentRunsTally = Mathf.Clamp(CurrentRunsTally, 0, MaxRunsTally);
            Log.Info($"Added runs : {runs} Total runs : {CurrentRunsTally}");
            RunsChanged?.Invoke();
        }

        public void CollectBox()
        {
            if (CurrentRunsTally < CollectCost)
            {
                throw new InvalidOperationException($"Not enough runs to collect box : {CurrentRunsTally} / {CollectCost}");
            }

            CurrentRunsTally -= CollectCost;
            var collection = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            // Box level follows the number of unlocked stadiums.
            var stadiumLevel = Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumsUnlocked.Count;
            var gacha = GachaFactory.CreateGacha(BoxTypes.Runs, stadiumLevel, collection);
            // Rewards are granted here, before the screen transition.
            GachaRewards.GiveRewards(gacha.Rewards, BoxTypes.Runs, false);
            var sectionScreen = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>();
            sectionScreen.GachaOpening = gacha;
            sectionScreen.FromScreen = FrontEndScreenType.MainMenu;
            
            Globals.SectionController.CurrentSection.TransitionToScreen((int) FrontEndScreenType.GachaReward, false);
            AnalyticsUtility.LogRunsGachaCollected(CollectCost);
            RunsChanged?.Invoke();
        }
    }

}
