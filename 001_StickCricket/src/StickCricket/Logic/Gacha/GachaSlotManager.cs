/*
 * Runs the fixed set of four gacha slots, each wrapping one entry of the shared GachaDataModel's
 * slot data. Callers fill the first empty slot with AddGacha, start an unlock on one slot at a
 * time, and instantly unlock or open slots by index; Update must be ticked so each slot can
 * advance. Any slot state change is forwarded as GachaNeedsSaving, and SlotsFull fires when a fill
 * leaves no empty slot.
 */
using System;
using System.Collections.Generic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;

namespace StickCricket.Logic.Gacha
{
    public class GachaSlotManager
    {
        public event Action GachaNeedsSaving;
        public event Action SlotsFull;

        public List<GachaSlot> Slots { get; private set; }

        public bool IsUnlocking => isUnlocking();

        private readonly GachaDataModel DataModel;

        /// <summary>
        /// The constructor reads SlotData[0] through SlotData[3], so the data model must hold at
        /// least this many entries.
        /// </summary>
        public const int TotalSlots = 4;

        public GachaSlotManager(GachaDataModel data)
        {
            DataModel = data;
            Slots = new List<GachaSlot>();

            for (int i = 0; i < TotalSlots; i++)
            {
                var slot = new GachaSlot(DataModel.SlotData[i]);
                // Every slot change is relayed through GachaNeedsSaving, so a single listener can
                // persist all slots.
                slot.StateChanged += onGachaSlotChanged;

                Slots.Add(slot);
            }
        }
        
        public void Update()
        {
            foreach (var t in Slots)
            {
                t.Update();
            }
        }

        public void AddGacha(int stadiumLevel)
        {
            for (var i = 0; i < Slots.Count; i++)
            {
                // Slots fill in index order: with slots 0 and 1 occupied and slot 2 empty, the new
                // box goes to slot 2.
                if (Slots[i].SlotData.SlotState != GachaSlotState.Empty) continue;

                Slots[i].GiveSlotGacha(getNextGacha(stadiumLevel));
                
                var mainMenuModel = Globals.PlayerData.GetDataModel<MainMenuScreenModel>();
                mainMenuModel.OnGachaSlotFilled(i);

                DataModel.GachaAdded();

                // Checked after filling, so SlotsFull fires on the fill that takes the last empty
                // slot.
                if(!CanAddGacha())
                    SlotsFull?.Invoke();
                return;
            }

            // Reached only when no slot is Empty; callers are expected to check CanAddGacha first.
            throw new InvalidOperationException("Trying to add gacha but slot not available");
        }

        public bool CanAddGacha()
        {
            for (var i = 0; i < Slots.Count; i++)
            {
                if (Slots[i].SlotData.SlotState == GachaSlotState.Empty)
                    return true;
            }

            return false;
        }

        private bool isUnlocking()
        {
            foreach (var slot in Slots)
            {
                if (slot.SlotData.SlotState == GachaSlotState.UnlockingGacha)
                    return true;
            }

            return false;
        }

        public void StartUnlockingGacha(int index)
        {
            // Only one slot may unlock at a time; a second request throws instead of starting
            // another unlock.
            if (IsUnlocking)
            {
                throw new InvalidOperationException("Trying to unlock a gacha but already unlocking one!");
            }
            
            Slots[index].StartUnlockingGacha();
        }

        /// <summary>
        /// Neither this nor OpenGacha checks IsUnlocking; an out-of-range index throws from the
        /// list indexer.
        /// </summary>
        public void InstantUnlock(int index)
        {
            Slots[index].InstantOpen();
        }

        public void OpenGacha(int index)
        {
            Slots[index].OpenGacha();
        }

        public bool HasGachaWaiting()
        {
            foreach (var slot in Slots)
            {
                if (slot.SlotData.CurrentGacha != null)
                    return true;
            }

            return false;
        }

        public GachaSlot GetSlotUnlocking()
        {
            foreach (var slot in Slots)
            {
                if (slot.IsSlotUnlocking)
                    return slot;
            }

            // Found by the slot's own IsSlotUnlocking flag rather than SlotState; throws when no
            // slot reports unlocking.
            throw new Exception("Not Unlocking A Gacha");
        }

        private void onGachaSlotChanged()
        {
            GachaNeedsSaving?.Invoke();
        }
        
        private GachaData getNextGacha(int stadiumLevel)
        {
            var gachaModel = Globals.PlayerData.GetDataModel<GachaDataModel>();
            var collection = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            
            var currentGachaCycleIndex = gachaModel.CurrentGachaCycleIndex;
            // The box type comes from the meta data's box cycle at the player's current cycle
            // index, read from the global player data rather than the model passed to the
            // constructor.
            var gacha = GachaFactory.CreateGacha(MetaData.Instance.BoxCycles[currentGachaCycleIndex].BoxType, stadiumLevel, collection);

            return gacha;
        }
    }
}
