/*
 * Drives the tutorial popup from the OnBoardingDataModel's current state. MenuEntered picks the
 * entry point, and DoOnBoardingStep shows the view for the current state or performs automatic
 * steps. CompleteOnBoardingStep applies the current state's side effect, updates the model and,
 * when flagged, shows the next state. The two call each other, so one call can run several states
 * in a row. Gacha slot 0 holds the tutorial's box: it is filled, unlocked and opened through the
 * global gacha slot manager, and its StateChanged event ends the waiting step.
 */
namespace StickCricket.Logic.Screens.FrontEnd.OnBoarding
{
    using System;
    using Core;
    using Data;
    using Logic.OnBoarding;
    using PopUps;
    using Gacha = StickCricket.Logic.Gacha;

    public class OnBoardingPopUpPresenter : PopUpScreenPresenter
    {
        public OnBoardingPopUpPresenter(IOnBoardingPopUpView view) : base(view)
        {
            OnBoardingView = view;
            OnBoardingModel = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();

            // Closing a step in the view completes the current state.
            view.StepClosed += CompleteOnBoardingStep;
        }

        public override PopUpScreenType Type => PopUpScreenType.OnBoarding;

        public override bool IsBackEnabled => false;

        public void MenuEntered()
        {
            // Game_Rewards_UI and Menu_Loading complete themselves inside DoOnBoardingStep.
            // Gacha_Reveal is completed at once on entering the menu, and all other states go
            // through checkOnBoardingState.
            if (OnBoardingModel.CurrentOnBoardingState == OnBoardingStates.Game_Rewards_UI || OnBoardingModel.CurrentOnBoardingState == OnBoardingStates.Menu_Loading)
            {
                DoOnBoardingStep();
            }
            else if (OnBoardingModel.CurrentOnBoardingState == OnBoardingStates.Gacha_Reveal)
            {
                CompleteOnBoardingStep();
            }
            else
            {
                checkOnBoardingState();
            }
        }

        private void onBagSlotStateChanged()
        {
            // The state check stops later changes of slot 0 from completing a step once the
            // tutorial has moved past Bag_Wait.
            if (Globals.GachasManager.GachaSlotManager.Slots[0].SlotData.SlotState == Gacha.GachaSlotState.BoxReadyToOpen && OnBoardingModel.CurrentOnBoardingState == OnBoardingStates.MainMenu_1_Bag_Wait)
            {
                CompleteOnBoardingStep();
            }
        }

        private void checkOnBoardingState()
        {
            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                case OnBoardingStates.MainMenu_1_Open_Gacha:
                    // If the box is already ready when the menu is entered, the model jumps
                    // straight to MainMenu_1_Bag_Ready, skipping the unlock and wait steps.
                    if (Globals.GachasManager.GachaSlotManager.Slots[0].SlotData.SlotState == Gacha.GachaSlotState.BoxReadyToOpen)
                    {
                        OnBoardingModel.UpdateOnBoardingState(OnBoardingStates.MainMenu_1_Bag_Ready);
                        DoOnBoardingStep();
                    }

                    break;
                case OnBoardingStates.MainMenu_1_Bag_Wait:
                    // Completes the wait at once when the box is already ready, instead of waiting
                    // for onBagSlotStateChanged.
                    if (Globals.GachasManager.GachaSlotManager.Slots[0].SlotData.SlotState == Gacha.GachaSlotState.BoxReadyToOpen)
                    {
                        CompleteOnBoardingStep();
                    }

                    break;
                case OnBoardingStates.MainMenu_1_Bag_Ready:
                    DoOnBoardingStep();
                    break;


                case OnBoardingStates.Profile_Popup:
                    DoOnBoardingStep();
                    break;

                case OnBoardingStates.MainMenu_3_NewMatch:
                    DoOnBoardingStep();
                    break;
            }
        }

        public void DoOnBoardingStep()
        {
            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                // Game_Rewards_UI has no case in CompleteOnBoardingStep, so proceed stays false
                // there, and this call is what shows the following state.
                case OnBoardingStates.Game_Rewards_UI:
                    CompleteOnBoardingStep();
                    DoOnBoardingStep();
                    break;
                case OnBoardingStates.Menu_Loading:
                    // Gives the tutorial its starting box in slot zero, only if that slot is still
                    // empty, so re-entering does not add a second one.
                    if (Globals.GachasManager.GachaSlotManager.Slots[0].SlotData.SlotState == Gacha.GachaSlotState.Empty)
                    {
                        Globals.GachasManager.GachaSlotManager.AddGacha(0);
                    }

                    // Menu_Loading leaves proceed false in CompleteOnBoardingStep, so the explicit
                    // call after it is what shows the next state.
                    CompleteOnBoardingStep();

                    DoOnBoardingStep();
                    break;

                case OnBoardingStates.MainMenu_1_Open_Gacha:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;
                case OnBoardingStates.MainMenu_1_Bag_Wait:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    // Slot 0's StateChanged ends this wait through onBagSlotStateChanged.
                    Globals.GachasManager.GachaSlotManager.Slots[0].StateChanged += onBagSlotStateChanged;
                    break;
                case OnBoardingStates.MainMenu_1_Bag_Ready:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;

                case OnBoardingStates.Gacha_Reveal:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;


                case OnBoardingStates.MainMenu_2_Go_Inventory:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;

                case OnBoardingStates.Inventory_NewBat:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;

                case OnBoardingStates.Inventory_UseBat:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;

                case OnBoardingStates.Profile_Popup:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;

                case OnBoardingStates.MainMenu_3_NewMatch:
                    OnBoardingView.ActivateScreenViewForState(OnBoardingModel.CurrentOnBoardingState);
                    break;
            }
        }

        public void CompleteOnBoardingStep()
        {
            // States with no case below still reach UpdateOnBoardingState, which runs for every
            // state; only states that set proceed have their next state shown.
            bool proceed = false;

            switch (OnBoardingModel.CurrentOnBoardingState)
            {
                case OnBoardingStates.Menu_Loading:
                    break;


                case OnBoardingStates.MainMenu_1_Open_Gacha:
                    // Leaving the open-gacha prompt starts the unlock of slot 0's box.
                    Globals.GachasManager.GachaSlotManager.StartUnlockingGacha(0);
                    proceed = true;
                    break;
                case OnBoardingStates.MainMenu_1_Bag_Wait:
                    proceed = true;
                    break;
                case OnBoardingStates.MainMenu_1_Bag_Ready:
                    Globals.GachasManager.GachaSlotManager.OpenGacha(0);
                    proceed = true;
                    break;

                case OnBoardingStates.Gacha_Reveal:
                    proceed = true;
                    break;


                case OnBoardingStates.MainMenu_2_Go_Inventory:
                    Globals.SectionController.CurrentSection.TransitionToScreen((int) FrontEndScreenType.CardInventory, false);
                    proceed = true;
                    break;

                case OnBoardingStates.Inventory_NewBat:
                    proceed = true;
                    break;

                case OnBoardingStates.Inventory_UseBat:
                    // Puts a bat card into the deck with fixed arguments before returning to the
                    // main menu.
                    Globals.PlayerData.GetDataModel<CardInventoryDataModel>().PutCardInDeck(Meta.Data.Cards.CardType.Bat, 104U, 101U);
                    Globals.SectionController.CurrentSection.TransitionToScreen((int) FrontEndScreenType.MainMenu, false);
                    proceed = true;
                    break;

                case OnBoardingStates.Profile_Popup:
                    proceed = true;
                    break;


                case OnBoardingStates.MainMenu_3_NewMatch:
                    // Moves to LevelSelect and dismisses the popup, leaving proceed false so
                    // nothing further is shown from here.
                    Globals.SectionController.CurrentSection.TransitionToScreen((int) FrontEndScreenType.LevelSelect, false);
                    DismissPopUp();
                    break;
            }

            // The parameterless call moves the model on from the state handled above, and
            // DoOnBoardingStep then acts on whatever state it sets.
            OnBoardingModel.UpdateOnBoardingState();
            if (proceed == true)
            {
                DoOnBoardingStep();
            }
        }

        private readonly IOnBoardingPopUpView OnBoardingView;
        private OnBoardingDataModel OnBoardingModel;
    }
}
