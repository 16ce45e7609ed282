/*
 * Presents three gacha-related pop-ups, where the runs-bag and free-bag presenters only reset the
 * dismissed event in SetUp. GachaPopUpPresenter shows one gacha slot: SetupPopUp records the slot
 * index and decides the panel state, and Update polls the unlocking slot each frame and closes the
 * pop-up once its time has passed. The view's start-unlock and fast-track events act on the stored
 * index through the slot manager.
 */
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Shop;
using StickCricket.Logic.Sections;
using System;

namespace StickCricket.Logic.Screens.PopUps.GachaPopUp
{
    public class RunsBagPopUpPresenter : PopUpScreenPresenter
    {
        public RunsBagPopUpPresenter(IRunBagPopUpView view) : base(view)
        {
        }

        public override PopUpScreenType Type => PopUpScreenType.RunsBag;

        public void SetUp()
        {
            resetDismissedEvent();
        }
    }

    public class FreeBagPopUpPresenter : PopUpScreenPresenter
    {
        public FreeBagPopUpPresenter(IFreeBagPopUpView view) : base(view)
        {
        }

        public override PopUpScreenType Type => PopUpScreenType.FreeBag;

        public void SetUp()
        {
            resetDismissedEvent();
        }
    }

    public class GachaPopUpPresenter : PopUpScreenPresenter
    {
        private readonly IGachaPopUpView GachaView;
        private int _currentIndex;
        /// <summary>
        /// _doUpdate gates the per-frame polling and is cleared on exit, and _canFastTrack is
        /// decided in SetupPopUp and read when fast track is pressed.
        /// </summary>
        bool _doUpdate, _canFastTrack;

        public GachaPopUpPresenter(IGachaPopUpView view) : base(view)
        {
            GachaView = view;
        }

        public override PopUpScreenType Type => PopUpScreenType.Gacha;

        protected override void PostLoad()
        {
            base.PostLoad();
            GachaView.StartUnlock += onStartUnlock;
            GachaView.FastTrack += onFastTrack;
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            _doUpdate = false;
        }

        public override void Update()
        {
            base.Update();

            if (_doUpdate)
            {
                GachaView.UpdateText();
                // A negative time until opened means the unlock time has passed, so the pop-up
                // closes itself.
                if (Globals.GachasManager.GachaSlotManager.Slots[_currentIndex].GetTimeUntilOpened().TotalSeconds < 0) GachaView.Close();
            }
        }

        public void SetupPopUp(int index)
        {
            _currentIndex = index;

            GachaManager gachaManager = Globals.GachasManager;
            GachaSlot slot = gachaManager.GachaSlotManager.Slots[index];

            bool isUnlocking = gachaManager.GachaSlotManager.IsUnlocking;
            bool isSlotUnlocking = false;
            // Stays false when nothing is unlocking, so a fast-track press then routes to the
            // shop.
            _canFastTrack = false;

            if (isUnlocking)
            {
                isSlotUnlocking = gachaManager.GachaSlotManager.GetSlotUnlocking() == slot;
                // Fast track is allowed when its cost is at most the hard-currency balance, so a
                // cost of 10 with 10 held is allowed.
                _canFastTrack = slot.GetFastTrackCost() <= Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency);

            }
            else
            {
                // The unlock time is shown in hours with one decimal, so 90 minutes shows 1.5.
                GachaView.SetOpenTimeText((slot.SlotData.CurrentGacha.Box.UnlockMinutes / 60f).ToString("F1"));
            }

            // Per-frame updates run only when the slot shown is the one unlocking.
            _doUpdate = isUnlocking && isSlotUnlocking;
            GachaView.PanelSetup(isUnlocking, isSlotUnlocking, _canFastTrack);
            GachaView.Setup(slot.SlotData.CurrentGacha.Box, slot.GetFastTrackCost().ToString(), _canFastTrack);
        }

        void onStartUnlock()
        {
            Globals.GachasManager.GachaSlotManager.StartUnlockingGacha(_currentIndex);
        }
        void onFastTrack()
        {
            // The pop-up closes first in both branches. Without enough currency, GotoHard is
            // called on the shop model and the section moves to the Shop screen.
            GachaView.Close();

            if (_canFastTrack)
            {
                Globals.GachasManager.GachaSlotManager.InstantUnlock(_currentIndex);
            }
            else
            {
                Globals.PlayerData.GetDataModel<ShopScreenModel>().GotoHard();
                Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.Shop);
            }
        }
    }
}
