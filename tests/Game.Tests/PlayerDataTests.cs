/*
 * These tests check that a saved player profile loads back into a fresh LocalSavePlayerData with
 * its currencies, cards, gacha slots and onboarding state intact. They also check that a box's
 * open time survives saving under one culture and loading under another, and that a profile
 * picture's bytes survive a JSON round trip. Two more tests check that an overspend is refused
 * without changing the balance, and that version strings are compared against a minimum. The game
 * is first booted to the main menu through the static TestBoot helpers.
 */
using System.Globalization;
using System.IO;
using PriveZa.Data.Deserialiser;
using PriveZa.Data.Serialiser;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Data.Models;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Meta.Data.Cards;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>
    /// The player's saved profile and currency rules.
    /// </summary>
    public class PlayerDataTests : IsolatedTest
    {
        [Fact]
        public void SavedProfile_LoadsBack_ConsumablesCardsSlotsAndOnBoarding()
        {
            StartAtMainMenu();
            SetAmount(ConsumableType.SoftCurrency, 4321);
            SetAmount(ConsumableType.HardCurrency, 77);
            CardInventoryDataModel inventory = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            inventory.AddCards(CardType.Bowler, 5, 3);
            GachaSlotManager slots = Globals.GachasManager.GachaSlotManager;
            slots.Slots[1].GiveSlotGacha(GachaFactory.CreateGacha(BoxTypes.Win2, 2, inventory));
            // Save writes the live profile; the new LocalSavePlayerData below reads that saved
            // copy back in, not the objects in memory.
            Globals.PlayerData.Save();

            var loaded = new LocalSavePlayerData();
            loaded.Load();

            // The consumable amounts are read through a ConsumableManager built over the loaded
            // data, so the check goes through the same lookup the game uses.
            var consumables = new ConsumableManager(loaded);
            Assert.Equal(4321, consumables.GetConsumableAmount(ConsumableType.SoftCurrency));
            Assert.Equal(77, consumables.GetConsumableAmount(ConsumableType.HardCurrency));
            Assert.Equal(inventory.OwnedCards[5].CardsCollected, loaded.GetDataModel<CardInventoryDataModel>().OwnedCards[5].CardsCollected);
            GachaDataModel loadedGacha = loaded.GetDataModel<GachaDataModel>();
            for (int i = 0; i < GachaSlotManager.TotalSlots; i++)
            {
                Assert.Equal(slots.Slots[i].SlotData.SlotState, loadedGacha.SlotData[i].SlotState);
                // The null-conditional operator means an empty slot compares null with null
                // instead of throwing.
                Assert.Equal(slots.Slots[i].SlotData.CurrentGacha?.BoxId, loadedGacha.SlotData[i].CurrentGacha?.BoxId);
            }
            Assert.Equal(Globals.PlayerData.GetDataModel<OnBoardingDataModel>().CurrentOnBoardingState,
                loaded.GetDataModel<OnBoardingDataModel>().CurrentOnBoardingState);

            // Saved under one device culture and loaded under another, the box's open time comes back whole.
            slots.StartUnlockingGacha(1);
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // en-GB and en-US write dates with day and month in opposite order, so a
                // culture-dependent format would load a different time.
                CultureInfo.CurrentCulture = new CultureInfo("en-GB");
                Globals.PlayerData.Save();
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                loaded = new LocalSavePlayerData();
                loaded.Load();
            }
            finally
            {
                // The culture is restored in finally, so a failure cannot leave later tests
                // running under en-US.
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(slots.Slots[1].SlotData.OpenTime, loaded.GetDataModel<GachaDataModel>().SlotData[1].OpenTime);

            // The JSON payload of a remote save carries the profile picture's bytes whole.
            var user = new UserDataModel { ProfilePicture = new byte[] { 12, 3, 255 } };
            var stream = new MemoryStream();
            using (var writer = new JsonSerialiser(stream)) user.Serialise(writer);
            var readBack = new UserDataModel();
            // ToArray copies the written bytes, which still works if disposing the writer closed
            // the stream, and the new stream reads from position 0.
            using (var reader = new JsonDeserialiser(new MemoryStream(stream.ToArray()))) readBack.Deserialise(reader);
            Assert.Equal(user.ProfilePicture, readBack.ProfilePicture);
        }

        [Fact]
        public void SpendingMoreThanOwned_IsRefused()
        {
            StartAtMainMenu();
            SetAmount(ConsumableType.SoftCurrency, 100);

            // 101 is one more than the balance of 100, the smallest amount that should be refused.
            Assert.False(Globals.ConsumablesManager.SubtractConsumable(ConsumableType.SoftCurrency, 101));
            // The refusal leaves the balance at exactly 100, so none of the amount was taken.
            Assert.Equal(100, Amount(ConsumableType.SoftCurrency));
        }

        [Fact]
        public void VersionNeedsUpdating_OnlyWhenBelowTheMinimum_OrUnreadable()
        {
            Assert.True(GameController.DoesVersionNeedUpdating("1.2.9", "1.3.0"));
            // A higher major version is enough, even though its minor and patch are lower than the
            // minimum's.
            Assert.False(GameController.DoesVersionNeedUpdating("2.0.0", "1.9.9"));
            Assert.False(GameController.DoesVersionNeedUpdating("1.3.0", "1.3.0"));
            // A two-part version checked against a three-part minimum counts as needing an update.
            Assert.True(GameController.DoesVersionNeedUpdating("1.3", "1.3.0"));
        }
    }
}
