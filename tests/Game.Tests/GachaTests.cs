using System;
using System.Collections.Generic;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Screens.FrontEnd;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>
    /// The box slots: unlocking one at a time, opening when the time is up, and the rewards.
    /// </summary>
    public class GachaTests : IsolatedTest
    {
        [Fact]
        public void Slot_UnlocksOneAtATime_IsReadyWhenItsTimeIsUp_AndOpensToItsRewards()
        {
            StartAtMainMenu();
            GachaSlotManager slots = Globals.GachasManager.GachaSlotManager;
            CardInventoryDataModel inventory = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            slots.Slots[0].GiveSlotGacha(GachaFactory.CreateGacha(BoxTypes.Win1, 1, inventory));
            slots.Slots[1].GiveSlotGacha(GachaFactory.CreateGacha(BoxTypes.Win1, 1, inventory));

            slots.StartUnlockingGacha(0);
            Assert.Throws<InvalidOperationException>(() => slots.StartUnlockingGacha(1));
            Frames(2);
            GachaSlot slot = slots.Slots[0];
            Assert.Equal(GachaSlotState.UnlockingGacha, slot.SlotData.SlotState);

            // The clock passes the slot's open time.
            slot.SlotData.OpenTime = DateTime.UtcNow.AddSeconds(-1);
            Frames(2);
            Assert.Equal(GachaSlotState.BoxReadyToOpen, slot.SlotData.SlotState);

            GachaRewards rewards = slot.SlotData.CurrentGacha.Rewards;
            int soft = Amount(ConsumableType.SoftCurrency);
            int hard = Amount(ConsumableType.HardCurrency);
            var owned = new Dictionary<uint, int>();
            foreach (uint cardID in rewards.Cards.Keys)
            {
                owned[cardID] = inventory.OwnedCards.ContainsKey(cardID) ? inventory.OwnedCards[cardID].CardsCollected : 0;
            }

            slots.OpenGacha(0);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.GachaReward);

            Assert.Equal(GachaSlotState.Empty, slot.SlotData.SlotState);
            Assert.Equal(soft + rewards.SoftCurrencyAmount, Amount(ConsumableType.SoftCurrency));
            Assert.Equal(hard + rewards.HardCurrencyAmount, Amount(ConsumableType.HardCurrency));
            Assert.NotEmpty(rewards.Cards);
            foreach (var card in rewards.Cards)
            {
                Assert.Equal(owned[card.Key] + card.Value, inventory.OwnedCards[card.Key].CardsCollected);
            }
        }
    }
}
