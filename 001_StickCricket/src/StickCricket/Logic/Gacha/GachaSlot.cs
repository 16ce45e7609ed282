using System;
using PriveZa.Data;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.FrontEnd;

namespace StickCricket.Logic.Gacha
{
    /// <summary>
    /// One box slot: empty, holding a box, unlocking it until its open time, then ready to open.
    /// Every state change raises StateChanged so the slots are saved.
    /// </summary>
    public class GachaSlot
    {
        /// <summary>
        /// Fast-tracking costs one hard currency for each started block of this many minutes left.
        /// </summary>
        private const int FastTrackMinutesPerHardCurrency = 10;

        public event Action StateChanged;

        public GachaSlotData SlotData { get; private set; }

        public bool IsSlotUnlocking => SlotData.SlotState == GachaSlotState.UnlockingGacha;

        public GachaSlot(GachaSlotData data)
        {
            SlotData = data;
        }

        public void Update()
        {
            if (IsSlotUnlocking && GetTimeUntilOpened().TotalSeconds <= 0)
            {
                setState(GachaSlotState.BoxReadyToOpen);
            }
        }

        public void GiveSlotGacha(GachaData gacha)
        {
            SlotData.CurrentGacha = gacha;
            setState(GachaSlotState.HasBoxNotUnlocking);
        }

        public void StartUnlockingGacha()
        {
            SlotData.OpenTime = DateTime.UtcNow.AddMinutes(SlotData.CurrentGacha.Box.UnlockMinutes);
            setState(GachaSlotState.UnlockingGacha);
        }

        /// <summary>
        /// Pays the fast-track cost in hard currency and makes the box ready; nothing happens when
        /// the player cannot pay.
        /// </summary>
        public void InstantOpen()
        {
            if (Globals.ConsumablesManager.SubtractConsumable(ConsumableType.HardCurrency, GetFastTrackCost()))
            {
                setState(GachaSlotState.BoxReadyToOpen);
            }
        }

        /// <summary>
        /// Empties the slot, gives the box's rewards and shows them on the reward screen.
        /// </summary>
        public void OpenGacha()
        {
            var gacha = SlotData.CurrentGacha;
            SlotData.CurrentGacha = null;
            setState(GachaSlotState.Empty);

            GachaRewards.GiveRewards(gacha.Rewards, gacha.Box.BoxType, gacha.BoxId == 0);
            var rewardsModel = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>();
            rewardsModel.GachaOpening = gacha;
            rewardsModel.FromScreen = FrontEndScreenType.MainMenu;
            Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.GachaReward, false);
        }

        /// <summary>
        /// Time left until an unlocking box opens; a box not yet unlocking counts its full unlock
        /// time.
        /// </summary>
        public TimeSpan GetTimeUntilOpened()
        {
            if (SlotData.SlotState == GachaSlotState.HasBoxNotUnlocking)
            {
                return TimeSpan.FromMinutes(SlotData.CurrentGacha.Box.UnlockMinutes);
            }

            return SlotData.OpenTime - DateTime.UtcNow;
        }

        public int GetFastTrackCost()
        {
            var minutesLeft = Math.Max(0, GetTimeUntilOpened().TotalMinutes);
            return (int)Math.Ceiling(minutesLeft / FastTrackMinutesPerHardCurrency);
        }

        public void Save(ISerialiser serialiser)
        {
            SlotData.Serialise(serialiser);
        }

        private void setState(GachaSlotState state)
        {
            SlotData.SlotState = state;
            StateChanged?.Invoke();
        }
    }
}
