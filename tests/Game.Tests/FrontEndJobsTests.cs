/*
 * Exercises front-end features by clicking the buttons of the layouts on screen and then reading
 * the player's data models. It covers the menu onboarding that opens the first box and names the
 * player, rewarded-ad entry to a stadium, the free, runs and shop boxes and their reveal, the
 * goodwill bag, character choice and the rating prompt. Most tests start at the main menu. The
 * onboarding and goodwill tests instead initialise Globals with a new local save and adjust it
 * before Boot(false), so the booted game starts from that state.
 */
using System;
using System.Linq;
using PriveZa.Analytics;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.DevOptions;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Currency;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.View.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>
    /// More front-end jobs (menu onboarding, boxes, ads, prompts), driven through the shown screens' own buttons.
    /// </summary>
    public class FrontEndJobsTests : IsolatedTest
    {
        [Fact]
        public void MenuOnBoarding_OpensTheFirstBox_PutsItsBatInTheDeck_AndNamesThePlayer()
        {
            // A player back from the tutorial match, on its rewards.
            Globals.Intialise(new LocalSavePlayerData(), new AnalyticsManager(AnalyticsFactory.Create()));
            // The state is set to the tutorial's rewards step before Boot(false); after booting,
            // the menu is expected to continue from MainMenu_1_Open_Gacha.
            OnBoardingDataModel onBoarding = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();
            onBoarding.UpdateOnBoardingState(OnBoardingStates.Game_Rewards_UI);
            Boot(false);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);
            Frames(10);
            // Fetched again after booting so the checks below read the model the running game
            // holds.
            onBoarding = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();
            GachaSlot slot = Globals.GachasManager.GachaSlotManager.Slots[0];
            Assert.Equal(OnBoardingStates.MainMenu_1_Open_Gacha, onBoarding.CurrentOnBoardingState);
            Assert.Equal(GachaSlotState.HasBoxNotUnlocking, slot.SlotData.SlotState);
            OnBoardingMenuScreenLayout layout = Shown<OnBoardingMenuScreenLayout>();
            // This one progress button advances every onboarding step below, from opening the box
            // to confirming the name.
            Button next = layout.AllStateProgressButtons[0];

            Click(next);
            Assert.Equal(GachaSlotState.UnlockingGacha, slot.SlotData.SlotState);
            // The clock passes the box's open time.
            slot.SlotData.OpenTime = DateTime.UtcNow.AddSeconds(-1);
            // Opening the box moved the slot to UnlockingGacha; with the open time now in the
            // past, onboarding reaches the bag-ready state by itself.
            RunUntil(() => onBoarding.CurrentOnBoardingState == OnBoardingStates.MainMenu_1_Bag_Ready);
            Click(next);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);
            Click(next);
            Click(next);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.CardInventory);
            Click(next);
            Click(next);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);
            Assert.Equal(OnBoardingStates.Profile_Popup, onBoarding.CurrentOnBoardingState);
            // The name typed here is what PlayerName must equal at the end.
            Engine.TypeInto(layout.ProfileNameInputField, "Tester");
            Click(next);
            Click(next);

            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.LevelSelect);
            // The last step ends onboarding and leaves the level select showing with no pop-up
            // left open.
            Assert.True(onBoarding.IsOnBoardingComplete());
            Assert.False(Globals.PopUps.IsShowingPopUp);
            PlayerDataModel player = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            Assert.Equal(104u, player.CardDeck.BatDeckCardID);
            Assert.Equal("Tester", player.PlayerName);
        }

        [Fact]
        public void RewardedAd_ShownOnlyForTheFirstStadiumWhenShortOfCoins_EntersItsLobby()
        {
            StartAtMainMenu();
            // Stadiums 1 and 2 are open; the player has no coins.
            SetAmount(ConsumableType.Trophies, (int)MetaData.Instance.StadiumData[1].TrophyUnlock);
            SetAmount(ConsumableType.SoftCurrency, 0);
            OpenLevelSelect();
            // Only carousels that are active in the hierarchy and show their unlocked part count
            // as open stadiums.
            LevelSelectCarouselLayout[] open = Engine.LiveObjects.OfType<LevelSelectCarouselLayout>()
                .Where(l => l.gameObject.activeInHierarchy && l.UnlockedGameObject.activeSelf).ToArray();

            Assert.Equal(2, open.Length);
            // The second open stadium hides its ad button, so the ad is offered only on the first.
            Assert.False(open[1].AdWatchButton.gameObject.activeSelf);
            Click(open[0].AdWatchButton);

            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.HeadToHeadLobby);
            Assert.Equal(0u, Globals.PlayerData.GetDataModel<LobbyScreenModel>().GameSettings.StadiumData.ID);
        }

        [Fact]
        public void FreeBox_GivesItsRewards_AndWaitsForTheNext()
        {
            StartAtMainMenu();
            FreeGachaManager free = Globals.GachasManager.FreeGachaManager;
            Assert.True(free.CanCollect);
            // Balances are read before collecting so the checks compare against them plus the
            // box's rewards.
            int soft = Amount(ConsumableType.SoftCurrency);
            int hard = Amount(ConsumableType.HardCurrency);

            Click(Shown<GachaLayout>().DailyFreeCollectButton);

            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);
            GachaRewards rewards = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>().GachaOpening.Rewards;
            Assert.Equal(soft + rewards.SoftCurrencyAmount, Amount(ConsumableType.SoftCurrency));
            Assert.Equal(hard + rewards.HardCurrencyAmount, Amount(ConsumableType.HardCurrency));
            Assert.False(free.CanCollect);
            int minutes = JsonUtility.FromJson<GachaConfigData>(Globals.RemoteConfigManager.ConstantsData.Gacha).FreeRefreshTimeInMinutes;
            // The next free box is due the configured refresh time after collecting; the
            // one-minute window covers the time since, e.g. 240 minutes puts it between now+239
            // and now+240.
            Assert.InRange(free.NextGachaTime, DateTime.UtcNow.AddMinutes(minutes - 1), DateTime.UtcNow.AddMinutes(minutes));
        }

        [Fact]
        public void RunsBox_ShortOfRunsShowsItsPopUp_AndWhenFullIsCollectedForItsCost()
        {
            StartAtMainMenu();
            RunsGachaManager runs = Globals.GachasManager.RunsGachaManager;
            GachaLayout gacha = Shown<GachaLayout>();
            Assert.False(runs.CanCollect);

            // With too few runs the collect button opens the RunsBag pop-up instead of a box; the
            // pop-up is dismissed and given five frames before the next click.
            Click(gacha.CollectRunsButton);
            Assert.Equal(PopUpScreenType.RunsBag, Globals.PopUps.CurrentPopUp.Type);
            Globals.PopUps.CurrentPopUp.DismissPopUp();
            Frames(5);

            // Tops the tally up to the cost plus 10, e.g. cost 100 and tally 30 add 80 to reach
            // 110; collecting spends the cost and leaves 10.
            runs.AddRuns(runs.CollectCost + 10 - runs.CurrentRunsTally);
            Click(gacha.CollectRunsButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);
            Assert.Equal(10, runs.CurrentRunsTally);
        }

        [Fact]
        public void Reveal_StepsThroughEachReward_ThenReturnsToTheMenuWithTheCardIndicator()
        {
            StartAtMainMenu();
            CardInventoryDataModel inventory = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            // A thousand copies of the deck's bat are added before the box opens; the menu's card
            // indicator, hidden at this point, must show on the way back.
            inventory.AddCards(StickCricket.Logic.Meta.Data.Cards.CardType.Bat, Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck.BatDeckCardID, 1000);
            // A bowler already at its last level has no next level to draw or count toward.
            InventoryCardData maxed = inventory.OwnedCards.Values.First(c => c.CardType == StickCricket.Logic.Meta.Data.Cards.CardType.Bowler);
            maxed.CardLevel = MetaData.Instance.BowlerStats[maxed.CardData.ItemID].Entries.Count;
            Assert.False(Shown<MainMenuScreenLayout>().CardIndicator.activeSelf);
            Click(Shown<GachaLayout>().DailyFreeCollectButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);
            GachaRewards rewards = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>().GachaOpening.Rewards;
            // One step per currency with a non-zero amount plus one per card, e.g. soft 50, hard 0
            // and 3 cards give 4.
            int count = (rewards.SoftCurrencyAmount > 0 ? 1 : 0) + (rewards.HardCurrencyAmount > 0 ? 1 : 0) + rewards.Cards.Count;
            GachaRewardLayout reveal = Shown<GachaRewardLayout>();

            // After each tap the counter shows the steps left, e.g. with 4 it reads 3, 2, 1, 0,
            // while the reveal stays on screen.
            for (int tap = 0; tap < count; tap++)
            {
                Click(reveal.NextButton);
                Assert.Equal((int)FrontEndScreenType.GachaReward, CurrentScreen);
                Assert.Equal((count - tap - 1).ToString(), reveal.CounterText.text);
            }
            // One tap past the last reward leaves the reveal for the main menu.
            Click(reveal.NextButton);

            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);
            Assert.True(Shown<MainMenuScreenLayout>().CardIndicator.activeSelf);
        }

        [Fact]
        public void ShopBox_IsBoughtForItsPrice_AndRevealed()
        {
            StartAtMainMenu();
            BoxCurrencyData data = MetaData.Instance.AllBoxCurrency.First(b => b.IsActive);
            SetAmount(data.Currency, 100000);
            Click(Shown<MainMenuScreenLayout>().StoreButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.Shop);

            // Buys the first shop item in the active hierarchy, then confirms in the store pop-up.
            Click(Engine.LiveObjects.OfType<BoxShopItemLayout>().First(l => l.gameObject.activeInHierarchy).PurchaseButton);
            Click(Shown<GachaStorePopUpLayout>().PurchaseButton);

            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);
            GachaRewards rewards = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>().GachaOpening.Rewards;
            int gained = data.Currency == ConsumableType.SoftCurrency ? rewards.SoftCurrencyAmount : rewards.HardCurrencyAmount;
            // Expected balance is 100000 less the price plus any reward in the same currency, e.g.
            // price 500 and 120 soft gained give 99620 when the currency is soft.
            Assert.Equal(100000 - (int)data.Cost + gained, Amount(data.Currency));
        }

        [Fact]
        public void GoodwillBag_OfferedOnTheMenuToAnOlderSave_GivesItsRewards()
        {
            // A returning player whose save predates the goodwill bag.
            Globals.Intialise(new LocalSavePlayerData(), new AnalyticsManager(AnalyticsFactory.Create()));
            GameDevOptionsLogic.SkipOnBoarding();
            // Marks the bag as not awarded and saves, so the booted game, with onboarding skipped,
            // offers the UpdateRewards pop-up.
            Globals.PlayerData.GetDataModel<PlayerDataModel>().GoodwillBagAwarded = false;
            Globals.PlayerData.Save();
            Boot(false);
            RunUntil(() => Globals.PopUps.IsShowingPopUp);
            Assert.Equal(PopUpScreenType.UpdateRewards, Globals.PopUps.CurrentPopUp.Type);
            int soft = Amount(ConsumableType.SoftCurrency);
            // The goodwill box's soft reward is what the balance must rise by.
            GachaData goodwill = GachaFactory.GetGoodwillGacha();

            Click(Shown<UpdateRewardsPopUpScreenLayout>().GoButton);

            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);
            Assert.True(Globals.PlayerData.GetDataModel<PlayerDataModel>().GoodwillBagAwarded);
            Assert.Equal(soft + goodwill.Rewards.SoftCurrencyAmount, Amount(ConsumableType.SoftCurrency));
            Assert.False(Globals.PopUps.IsShowingPopUp);
        }

        [Fact]
        public void Character_ChosenFromTheAvatarScreen_IsSaved()
        {
            StartAtMainMenu();
            SetAmount(ConsumableType.Trophies, 100000);
            CustomisationData character = Globals.PlayerData.GetDataModel<PlayerDataModel>().CharacterData;
            CharacterType before = character.Character;
            Click(Shown<MainMenuScreenLayout>().AvatarButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.ChangePlayerAppearance);
            Frames(10);

            // Picks the first active character item whose selected marker is hidden, so choosing
            // it must change Character.
            Click(Engine.LiveObjects.OfType<CharacterItemSelectLayout>().First(l => l.gameObject.activeInHierarchy && !l._selectedObj.activeSelf)._selectbuttonButton);

            Assert.NotEqual(before, character.Character);
            // A fresh LocalSavePlayerData loaded from disk shows the choice was saved, not only
            // held in memory.
            LocalSavePlayerData saved = new LocalSavePlayerData();
            saved.Load();
            Assert.Equal(character.Character, saved.GetDataModel<PlayerDataModel>().CharacterData.Character);
        }

        [Fact]
        public void RatePrompt_AfterTheFirstWin_SendsThePlayerToTheStore()
        {
            // Remote config asks for the prompt after one total win and lists version 1.0.4 under
            // the google store.
            SetRemoteConfig("{\"rating_prompt\": {\"TotalWinsBeforeShowing\": [1], \"VersionControl\": [{\"StoreID\": \"google\", \"Versions\": [{\"Version\": \"1.0.4\"}]}]}}");
            StartAtMainMenu();
            SetAmount(ConsumableType.Trophies, 0);
            // Records a single win, meeting the threshold of one.
            Globals.PlayerData.GetDataModel<StatsTrackingDataModel>().HandleData(new StatsTrackingData { WasWin = true });
            OnBoardingDataModel onBoarding = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();
            Click(Shown<MainMenuScreenLayout>().SettingsButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.Settings);

            // Going home from settings is where the rate prompt appears, as a Go pop-up.
            Click(ShownButton("HomeButton"));
            RunUntil(() => Globals.PopUps.IsShowingPopUp);
            Assert.Equal(PopUpScreenType.Go, Globals.PopUps.CurrentPopUp.Type);
            Click(ShownButton("GoButton"));

            // Pressing Go must mark that the player went to rate, count one showing of the prompt
            // and close the pop-up.
            Assert.True(onBoarding.PlayerWentToRateGame);
            Assert.Equal(1, onBoarding.NumberOfTimesRatingPromptShown);
            Assert.False(Globals.PopUps.IsShowingPopUp);
        }
    }
}
