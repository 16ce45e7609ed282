/*
 * Pop-up view that shows the front-end tutorial panels over the menus, one per onboarding state,
 * and reports when the player closes one. PostLoad takes the layout component and hooks up the
 * progress buttons and the profile name field. ActivateScreenViewForState hides the previous panel
 * and shows the one for the new state, with extra actions for the bat and profile steps. A
 * progress button plays a sound, hides the tracked panel and raises StepClosed, which is how
 * listeners learn the step is done; Close raises Dismissed.
 */
using System;
using Microsoft.Win32.SafeHandles;
using StickCricket.Generated;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Screens.FrontEnd.Inventory;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.FrontEnd.OnBoarding;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.View.Core;
using StickCricket.View.Screens.FrontEnd.Inventory;
using StickCricket.View.Screens.PopUps;
using PriveZa.Screens.Presenter;
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.OnBoarding
{
    using Assets = StickCricket.Generated._Assets;
    internal class OnBoardingMenuScreenView : PopUpScreenView, IOnBoardingPopUpView
    {


        private OnBoardingMenuScreenLayout _layout;

        private GameObject _currentActiveObj;

        protected override object PrefabKey => Assets.Menus.OnBoardingMenuScreen;

        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<OnBoardingMenuScreenLayout>();
            Physical.GameObject.SetActive(true);

            // A finished edit saves the typed text as the player name, while every keystroke
            // checks again whether the profile button may be pressed.
            _layout.ProfileNameInputField.onEndEdit.AddListener(updatePlayerName);
            // Every progress button runs the same handler; which step it closes depends only on
            // the tracked panel.
            foreach (var button in _layout.AllStateProgressButtons)
            {
                button.onClick.AddListener(completeState);
            }
            _layout.ProfileNameInputField.onValueChanged.AddListener(canContinueProfile);
            
        }
        
        public void ActivateScreenViewForState(OnBoardingStates currentState)
        {
            if (_currentActiveObj != null)
            {
                _currentActiveObj.SetActive(false);
            }

            _currentActiveObj = null;
            
            Physical.GameObject.SetActive(true);
            switch (currentState)
            {
                case OnBoardingStates.MainMenu_1_Open_Gacha:
                    _currentActiveObj = _layout.OBState_UnlockGachaGameObject;
                    break;
                case OnBoardingStates.MainMenu_1_Bag_Wait:
                    _currentActiveObj = _layout.OBState_WaitGachaGameObject;
                    break;
                case OnBoardingStates.MainMenu_1_Bag_Ready:
                    _currentActiveObj =_layout.OBState_ReadyGachaGameObject;
                    break;
                 case OnBoardingStates.Gacha_Reveal:
                     _currentActiveObj =_layout.OBState_GachaRevealGameObject;
                     break;
                 case OnBoardingStates.MainMenu_2_Go_Inventory:
                     _currentActiveObj =_layout.OBState_InventoryPromptGameObject;
                     break;
                 case OnBoardingStates.Inventory_NewBat:
                     _currentActiveObj =_layout.OBState_InventoryNewBatGameObject;
                     break;
                 case OnBoardingStates.Inventory_UseBat:
                     // When the inventory screen is active, the bat card popup for id 104 opens
                     // alongside the prompt; on any other screen only the prompt is shown.
                     if (CurrentScreenController.ActiveScreen is InventoryScreenPresenter inventoryPresenter)
                     {
                         inventoryPresenter.OpenBatCardPopup(104u);
                     }
                     _currentActiveObj =_layout.OBState_InventoryUseBatGameObject;
                     break;
                 case OnBoardingStates.Profile_Popup:
                     // The profile button starts disabled, and canContinueProfile enables it again
                     // once the name field holds text. The field's current text is saved as the
                     // name straight away.
                     _layout.PlayerProfileButton.interactable = false;
                     _currentActiveObj =_layout.OBState_ProfilePopupGameObject;
                     Globals.PlayerData.GetDataModel<PlayerDataModel>().SetPlayerName(_layout.ProfileNameInputField.text);
                     break;
                 case OnBoardingStates.MainMenu_3_NewMatch:
                     _currentActiveObj =_layout.OBState_NextMatchGameObject;
                     break;
            }
            if (_currentActiveObj == null)
            {
                return;
            }
            _currentActiveObj.SetActive(true);
        }

        private void canContinueProfile(string value)
        {
            // A null or empty name keeps the button disabled.
            if (!string.IsNullOrEmpty(value))
            {
                _layout.PlayerProfileButton.interactable = true;
            }
            else
            {
                _layout.PlayerProfileButton.interactable = false;
            }
        }

        private void updatePlayerName(string updatedName)
        {
            Globals.PlayerData.GetDataModel<PlayerDataModel>().SetPlayerName(updatedName);
        }

        
        
        private void completeState()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(Assets.Audio.button, this);
            activeStateComplete();
        }

        private void activeStateComplete()
        {
            // This returns early when no panel is tracked, so only the first press after a panel
            // is shown raises StepClosed.
            if (_currentActiveObj == null)
            {
                return;
            }
            _currentActiveObj.SetActive(false);
            _currentActiveObj = null;
            // StepClosed is raised only after the panel is hidden and the field cleared, so a
            // listener can show the next panel at once.
            StepClosed?.Invoke();

        }

        public event Action StepClosed;

        /// <summary>
        /// Close only raises Dismissed; its subscribers decide what follows.
        /// </summary>
        public void Close()
        {
            Dismissed?.Invoke();
        }

        public override event Action Dismissed;
    }
}
