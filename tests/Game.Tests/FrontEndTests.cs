/*
 * Drives the front-end flows as a player would: each test boots to the main menu and sets balances
 * directly with SetAmount. It then clicks the buttons of the screens and pop-ups that are showing,
 * found among Engine.LiveObjects, and waits on screen changes with RunUntil. Outcomes are read
 * back from the player's data models and balances, except where the shown text is itself the
 * subject. The lobby tests also reach into the live transients to connect, disconnect or query the
 * server manager directly.
 */
using System.Linq;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Sections;
using StickCricket.View.Networking;
using Tech.Flow;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>
    /// The front-end jobs, each driven from the main menu through the shown screens' own buttons.
    /// </summary>
    public class FrontEndTests : IsolatedTest
    {
        /// <summary>
        /// Walks up from the component's parent and reports whether any ancestor has the given
        /// name. The component's own object is not checked, and reaching the root ends the walk
        /// with false.
        /// </summary>
        private static bool isUnder(Component c, string ancestorName)
        {
            for (Transform t = c.transform.parent; t != null; t = t.parent)
            {
                if (t.name == ancestorName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the active swatch buttons under the named tier row, in Engine.LiveObjects order.
        /// The uniform test indexes this array with positions taken from the uniform collection, so
        /// it relies on the two orders matching.
        /// </summary>
        private static Button[] swatches(string tier)
        {
            return Engine.LiveObjects.OfType<Button>().Where(b => b.gameObject.name == "SwatchButton" && isUnder(b, tier) && b.gameObject.activeInHierarchy).ToArray();
        }

        [Fact]
        public void LevelSelect_RefusesALockedStadium_AndSendsAPlayerShortOfCoinsToTheShop()
        {
            StartAtMainMenu();
            // Stadium 1 opens at 30 trophies and costs 100 coins.
            SetAmount(ConsumableType.Trophies, 30);
            SetAmount(ConsumableType.SoftCurrency, 0);
            OpenLevelSelect();

            // Picks the last stadium that needs more than 30 trophies and is not already unlocked.
            // The test needs at least one, since FindLastIndex gives -1 when none matches.
            int locked = MetaData.Instance.AllStadiums.FindLastIndex(s => s.TrophyUnlock > 30 &&
                !Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumsUnlocked.Contains(s.ID));
            // Tapping a locked stadium changes nothing: the screen stays on level select and no
            // pop-up opens.
            TapStadium(locked);
            Assert.Equal((int)FrontEndScreenType.LevelSelect, CurrentScreen);
            Assert.False(Globals.PopUps.IsShowingPopUp);

            // With 0 coins, tapping the open stadium 1 raises the Go pop-up, and its Go button
            // leads to the shop.
            TapStadium(1);
            Assert.Equal(PopUpScreenType.Go, Globals.PopUps.CurrentPopUp.Type);
            Click(ShownButton("GoButton"));
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.Shop);
        }

        [Fact]
        public void Lobby_ConnectsToTheLocalServer_AndStartsTheGameSection()
        {
            StartAtMainMenu();
            SetAmount(ConsumableType.Trophies, 0);
            int fee = (int)MetaData.Instance.AllStadiums[0].EntryFee;
            // The balance is set 100 coins over the fee, so the amount left after the lobby shows
            // the fee was taken exactly once. For example, a fee of 50 starts at 150 and must end
            // at 100.
            SetAmount(ConsumableType.SoftCurrency, fee + 100);
            OpenLevelSelect();

            TapStadium(0);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.HeadToHeadLobby);
            // The local server runs on its own threads, so each frame also gives it real time.
            RunUntil(() => Globals.SectionController.CurrentSection is GameSection, 3000, 5);
            Assert.Equal(100, Amount(ConsumableType.SoftCurrency));
        }

        [Fact]
        public void Lobby_ServerLostBeforeTheGameIsCreated_ChargesNoFee()
        {
            StartAtMainMenu();
            int fee = (int)MetaData.Instance.AllStadiums[0].EntryFee;
            SetAmount(ConsumableType.SoftCurrency, fee);
            OpenLevelSelect();

            TapStadium(0);
            // Waits for the client-side game creator to exist, so the disconnect lands after
            // connecting but before the game is created. Single requires exactly one local server.
            RunUntil(() => LiveTransients().OfType<StickCricket.Logic.Game.GameCreator.ClientGameCreator>().Any(), 3000, 5);
            LiveTransients().OfType<StickCricket.Logic.Networking.Servers.LocalRemoteServer>().Single().PacketManager.Disconnect();
            RunUntil(() => Globals.PopUps.IsShowingPopUp && Globals.PopUps.CurrentPopUp.Type == PopUpScreenType.OK, 3000, 5);
            // The balance started at exactly the fee, so an unchanged amount shows that no fee was
            // charged.
            Assert.Equal(fee, Amount(ConsumableType.SoftCurrency));
        }

        [Fact]
        public void LevelSelect_InfoButtonShowsTheStadiumsFee_AndCloseGoesBack()
        {
            StartAtMainMenu();
            OpenLevelSelect();

            // Uses the info button of the second active carousel entry. Because its fee is
            // compared with AllStadiums[1], the carousel order is taken to follow the stadium
            // list.
            Click(Engine.LiveObjects.OfType<LevelSelectCarouselLayout>().Where(l => l.gameObject.activeInHierarchy).ElementAt(1).InfoButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.LevelInfo);
            // The last active RewardText1 object is the text whose content must equal the fee.
            TMPro.TMP_Text fee = Engine.LiveObjects.OfType<TMPro.TMP_Text>().Last(t => t.gameObject.name == "RewardText1" && t.gameObject.activeInHierarchy);
            Assert.Equal(MetaData.Instance.AllStadiums[1].EntryFee.ToString(), fee.text);

            // Close takes effect within the click, since no frames run before the check.
            Click(ShownButton("CloseButton"));
            Assert.Equal((int)FrontEndScreenType.LevelSelect, CurrentScreen);
        }

        [Fact]
        public void Lobby_GameLiftWithNoServiceServer_ShowsServerUnavailable_AndOKReturnsToTheMenu()
        {
            // Remote config makes GameLift the default server, so the connect attempt made by the
            // stadium tap goes there.
            SetRemoteConfig("{\"default_server\": \"gamelift\"}");
            StartAtMainMenu();
            SetAmount(ConsumableType.SoftCurrency, (int)MetaData.Instance.AllStadiums[0].EntryFee);
            OpenLevelSelect();

            TapStadium(0);
            RunUntil(() => Globals.PopUps.IsShowingPopUp && Globals.PopUps.CurrentPopUp.Type == PopUpScreenType.OK, 3000, 5);
            Assert.Contains(Engine.LiveObjects.OfType<TMPro.TMP_Text>(), t => t.text == "Server Unavailable" && t.gameObject.activeInHierarchy);
            Frames(10);
            Click(ShownButton("OKButton"));
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);

            // A caller told of the failure already sees no server.
            ServerManager serverManager = LiveTransients().OfType<ServerManager>().Single();
            var settings = new GameSettings(ModeFactory.Create(ModeType.HeadToHead), MetaData.Instance.AllStadiums[0]);
            // Asks the server manager directly for a GameLift connection. The handler samples
            // IsConnectedToServer at the moment the response arrives.
            Future<ConnectToServerResponse> failed = serverManager.AttemptToConnectToServer(ServerType.GameLift, settings);
            // Starts true so that the assertion also fails if the Arrived handler never runs.
            bool connectedWhenTold = true;
            failed.Arrived += response => connectedWhenTold = serverManager.IsConnectedToServer;
            RunUntil(() => failed.HasValueBeenSet, 3000, 5);
            Assert.False(connectedWhenTold);
        }

        [Fact]
        public void BoxSlot_UnlocksOneAtATime_FastTracksForGems_AndOpensToItsRewards()
        {
            StartAtMainMenu();
            GachaSlotManager slots = Globals.GachasManager.GachaSlotManager;
            CardInventoryDataModel inventory = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            // Two boxes of the same kind go into the slots, and index is the first slot holding
            // one that is not unlocking yet.
            slots.AddGacha(1);
            slots.AddGacha(1);
            int index = slots.Slots.FindIndex(s => s.SlotData.SlotState == GachaSlotState.HasBoxNotUnlocking);
            SetAmount(ConsumableType.HardCurrency, 100000);
            Frames(5);
            // The layout's slot is taken at the same index as the manager's slot, so the two lists
            // are assumed to share an order.
            GachaSlotLayout slot = Shown<GachaLayout>().Slots[index].GetComponent<GachaSlotLayout>();

            // Each action takes two clicks: the slot's button opens a pop-up, and that pop-up's
            // button confirms the action.
            Click(slot.StartUnlockingButton);
            Click(Shown<GachaPopUpLayout>().UnlockButton);
            Assert.Equal(GachaSlotState.UnlockingGacha, slots.Slots[index].SlotData.SlotState);
            // Found after the first box started, so other is the second box, still waiting;
            // starting it while one box unlocks throws.
            int other = slots.Slots.FindIndex(s => s.SlotData.SlotState == GachaSlotState.HasBoxNotUnlocking);
            Assert.Throws<System.InvalidOperationException>(() => slots.StartUnlockingGacha(other));

            // The fast-track cost is read before paying, and the gem balance must drop by exactly
            // that amount, leaving the box ready to open.
            int cost = slots.Slots[index].GetFastTrackCost();
            Click(slot.FastTrackBoxButton);
            Click(Shown<GachaPopUpLayout>().FastTrackButton);
            Assert.Equal(GachaSlotState.BoxReadyToOpen, slots.Slots[index].SlotData.SlotState);
            Assert.Equal(100000 - cost, Amount(ConsumableType.HardCurrency));

            // Snapshots are taken before opening: the reward list, the coin balance and, for each
            // rewarded card, the count already owned (0 for a card not yet in the inventory). Each
            // total can then be checked as its before value plus the reward.
            GachaRewards rewards = slots.Slots[index].SlotData.CurrentGacha.Rewards;
            int soft = Amount(ConsumableType.SoftCurrency);
            var owned = rewards.Cards.Keys.ToDictionary(id => id, id => inventory.OwnedCards.ContainsKey(id) ? inventory.OwnedCards[id].CardsCollected : 0);
            Click(slot.OpenBoxButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);
            Assert.Equal(GachaSlotState.Empty, slots.Slots[index].SlotData.SlotState);
            Assert.Equal(soft + rewards.SoftCurrencyAmount, Amount(ConsumableType.SoftCurrency));
            Assert.Equal(100000 - cost + rewards.HardCurrencyAmount, Amount(ConsumableType.HardCurrency));
            // NotEmpty keeps the per-card check below from passing on an empty reward list.
            Assert.NotEmpty(rewards.Cards);
            Assert.All(rewards.Cards, card => Assert.Equal(owned[card.Key] + card.Value, inventory.OwnedCards[card.Key].CardsCollected));
        }

        [Fact]
        public void Shop_BuysSoftCurrencyWithHardCurrency()
        {
            StartAtMainMenu();
            SetAmount(ConsumableType.HardCurrency, 100000);
            SetAmount(ConsumableType.SoftCurrency, 0);
            Click(Shown<MainMenuScreenLayout>().StoreButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.Shop);

            // Takes the first active coin offer. Its price and amount are parsed from the shown
            // text, so both must be plain integers for int.Parse.
            SoftCurrencyShopItemLayout item = Engine.LiveObjects.OfType<SoftCurrencyShopItemLayout>().First(l => l.gameObject.activeInHierarchy);
            int cost = int.Parse(item.PriceText.text);
            int quantity = int.Parse(item.AmountText.text);
            Click(item.PurchaseButton);
            // The offer's button opens a pop-up whose purchase button buys. Coins started at 0, so
            // afterwards they equal the quantity.
            Click(Shown<SoftStorePopUpLayout>().PurchaseButton);

            Assert.Equal(100000 - cost, Amount(ConsumableType.HardCurrency));
            Assert.Equal(quantity, Amount(ConsumableType.SoftCurrency));
        }

        [Fact]
        public void CardUpgrade_SpendsCoins_AndRaisesTheLevel()
        {
            StartAtMainMenu();
            CardInventoryDataModel inventory = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            uint batID = Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck.BatDeckCardID;
            // Adds 1000 cards of the bat in the player's deck. The coin cost is then read from
            // that bat's stats entry at its current level, which is the entry the test expects one
            // upgrade to charge.
            inventory.AddCards(StickCricket.Logic.Meta.Data.Cards.CardType.Bat, batID, 1000);
            InventoryCardData card = inventory.OwnedCards[batID];
            int level = card.CardLevel;
            int cost = (int)MetaData.Instance.BatStats[card.CardData.ItemID].Entries[level].CardCost;
            // The balance is set 50 coins over the cost, so exactly 50 must remain; for example, a
            // cost of 200 starts at 250.
            SetAmount(ConsumableType.SoftCurrency, cost + 50);

            Click(Shown<MainMenuScreenLayout>().CardsButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.CardInventory);
            Frames(10);
            // The first card under the deck's bat slot opens its detail pop-up, where Upgrade
            // spends the coins.
            Click(Shown<InventoryScreenLayout>().PlayerBatDeckCardParent.GetChild(0).GetComponent<BaseCardLayout>()._CardButton);
            Click(Shown<BatCardDetailPopupLayout>().UpgradeButton);

            Assert.Equal(level + 1, inventory.OwnedCards[batID].CardLevel);
            Assert.Equal(50, Amount(ConsumableType.SoftCurrency));
        }

        [Fact]
        public void Uniform_IsEquipped_AndAnotherIsBought()
        {
            StartAtMainMenu();
            SetAmount(ConsumableType.Trophies, 100000);
            SetAmount(ConsumableType.HardCurrency, 100000);
            PlayerCustomisationDataModel owned = Globals.PlayerData.GetDataModel<PlayerCustomisationDataModel>();
            CustomisationData character = Globals.PlayerData.GetDataModel<PlayerDataModel>().CharacterData;
            Click(Shown<MainMenuScreenLayout>().AvatarButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.ChangePlayerAppearance);
            Frames(10);
            Click(Shown<ChangePlayerScreenLayout>()._uniformsTabButton);
            // Each tier row holds its swatches in the uniform collection's order.
            int[] ids = Engine.LiveObjects.OfType<UniformDataCollectionObject>().First().GetAllUniforms().Select(u => u.UniformID).ToArray();
            // Splits the ids by tier while keeping collection order, so position i in tier1 is the
            // i-th swatch of the Tier1 row.
            int[] tier1 = ids.Where(id => MetaData.Instance.UniformData[(uint)id].UniformTier == UniformTiers.Tier_1).ToArray();
            int[] tier2 = ids.Where(id => MetaData.Instance.UniformData[(uint)id].UniformTier == UniformTiers.Tier_2).ToArray();

            // Picks the first tier-1 uniform not already worn, so the equip is a visible change.
            // If every tier-1 id matched, the index would be -1 and the lookup would fail.
            int equip = System.Array.FindIndex(tier1, id => id != character.UniformID);
            // A tier-1 swatch equips with a single click, with no buy step.
            Click(swatches("Tier1")[equip]);
            Assert.Equal(tier1[equip], character.UniformID);

            // A tier-2 swatch needs the buy button, which equips it, records ownership and takes
            // the uniform's currency cost from the gems.
            Click(swatches("Tier2")[0]);
            Click(Shown<ChangePlayerScreenLayout>()._buybuttonButton);
            Assert.Equal(tier2[0], character.UniformID);
            Assert.True(owned.DoesPlayerOwnUniform(tier2[0]));
            Assert.Equal(100000 - (int)MetaData.Instance.UniformData[(uint)tier2[0]].CurrencyCost, Amount(ConsumableType.HardCurrency));
        }

        [Fact]
        public void Profile_SetsThePlayerName_AndFlag()
        {
            StartAtMainMenu();
            Click(Shown<TopConsumablesScreenLayout>().MainPlayerProfileButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.PlayerProfileDisplay);
            PlayerProfileDisplayScreenLayout profile = Shown<PlayerProfileDisplayScreenLayout>();
            PlayerDataModel player = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            // The country code is kept so that the test can show later that the flag choice
            // changed it.
            string country = player.PlayerCountryCode;

            // Submitting the name field stores the name in the player data at once.
            profile.NameInputField.SubmitText("Tester");
            Assert.Equal("Tester", player.GetPlayerData().PlayerName);

            Click(profile.ChangeFlagButton);
            Assert.Equal(PopUpScreenType.Flag, Globals.PopUps.CurrentPopUp.Type);
            // Takes the first active flag button inside the pop-up's FlagPanel content whose
            // sprite differs from the one the profile shows, so the pick is a real change.
            Image flag = Engine.LiveObjects.OfType<Button>()
                .Where(b => isUnder(b, "Content") && isUnder(b, "FlagPanel") && b.gameObject.activeInHierarchy)
                .Select(b => b.GetComponent<Image>()).First(i => i.sprite != profile.FlageImage.sprite);
            Click(flag.GetComponent<Button>());

            // Picking a flag closes the pop-up, and the profile then shows the chosen sprite.
            Assert.False(Globals.PopUps.IsShowingPopUp);
            Assert.Same(flag.sprite, profile.FlageImage.sprite);
            Assert.NotEqual(country, player.PlayerCountryCode);
        }

        [Fact]
        public void Settings_SoundToggle_IsSaved()
        {
            StartAtMainMenu();
            bool before = Globals.PlayerData.GetDataModel<SettingsDataModel>().PlayingSounds;
            Click(Shown<MainMenuScreenLayout>().SettingsButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.Settings);

            Click(ShownButton("SoundOnOffButton"));

            // A fresh LocalSavePlayerData loads from local storage, so this checks that the toggle
            // was saved and not only changed in memory.
            LocalSavePlayerData saved = new LocalSavePlayerData();
            saved.Load();
            Assert.Equal(!before, saved.GetDataModel<SettingsDataModel>().PlayingSounds);
        }
    }
}
