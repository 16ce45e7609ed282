/*
 * Builds the main menu screen, forwards its button presses as events, and on each entry refreshes
 * the menu from saved player data. LoadAllContent must run first: it creates the gacha sub-view
 * and fills Model.BoxSprites. PostLoad then finds the layout, hooks the buttons and attaches the
 * gacha view, so both exist before EnteredScreen runs. Each entry may show an interstitial ad and
 * gacha animations after a match, turns the main menu character display on, and may show the
 * onboarding or update-reward popup. Leaving the screen turns the character display off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Ads;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Screens;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Screens.PopUps.UpdateRewardPopup;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Screens.FrontEnd.Gacha;
using StickCricket.View.Screens.View;
using StickCricket.View.Sections;

using TMPro;
using PriveZa.Screens.Presenter;

using UnityEngine;
using UnityEngine.UI;

using Tech.General;
using Tech.Flow;
using StickCricket.Logic.Screens.FrontEnd.OnBoarding;

namespace StickCricket.View.Screens.FrontEnd.MainMenu
{
    /// <summary>
    /// Each button press raises one of the public events below. Daily deal and reward state arrive
    /// through the IMainMenuScreenView methods at the end of the class.
    /// </summary>
    internal class MainMenuScreenView : SectionScreenView<MainMenuScreenModel, FrontEndSection>, IMainMenuScreenView
    {
        #region Private Variables

        /// <summary>
        /// Stays null until PostLoad. EnteredScreen and the IMainMenuScreenView methods read it, so
        /// they need a finished load.
        /// </summary>
        private MainMenuScreenLayout _layout;
        /// <summary>
        /// Created in LoadAllContent and attached to the layout's gacha parent in PostLoad.
        /// </summary>
        private GachaScreenView _gachaScreenView;
        /// <summary>
        /// Assigned only when onboarding is incomplete at construction. EnteredScreen uses it only
        /// under the same check.
        /// </summary>
        private OnBoardingPopUpPresenter _obPopupPresenter;
        /// <summary>
        /// Taken from the front end section view, so screens built on that section view share it.
        /// </summary>
        private readonly CharacterScene CharacterScene;

        #endregion // Private Variables

        #region Properties

        protected override object PrefabKey => _Assets.Menus.MainMenu;

        #endregion // Properties

        #region Public Events

        public event Action ModeMenuButtonPressed;

        public event Action<string> PlayerNameChanged;

        public event Action FreeSoftButtonPressed;

        public event Action AvatarButtonPressed;

        public event Action StoreButtonPressed;

        public event Action CardsButtonPressed;

        public event Action SettingsButtonPressed;

        #endregion // Public Events

        #region Construction

        /// <summary>
        /// The section's view must be a FrontEndSectionView. Otherwise the as-cast gives null and
        /// reading CharacterScene throws.
        /// </summary>
        public MainMenuScreenView(FrontEndSection section) : base(section, "MainMenuScreenView")
        {
            FrontEndSectionView frontEndSectionView = section.View as FrontEndSectionView;

            CharacterScene = frontEndSectionView.CharacterScene;

            // The onboarding popup is shown as soon as the view is built, before its content
            // loads.
            if (!Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
            {
                _obPopupPresenter = Globals.PopUps.GetPopUp(PopUpScreenType.OnBoarding) as OnBoardingPopUpPresenter;
                Globals.PopUps.Show(PopUpScreenType.OnBoarding);
            }
        }

        #endregion // Construction

        #region Load on Demaind

        /// <summary>
        /// Registers the gacha view as a dependant, waits for the whole gacha sprite group and
        /// stores it on the model, then continues with the base load.
        /// </summary>
        protected override IEnumerator LoadAllContent()
        {
            _gachaScreenView = AddDependant(new GachaScreenView());


            var futureGachaBoxSprites = GameGlobals.AssetManager.LoadGroupAsync<_Assets.GachaSprites, Sprite>(this);
            yield return futureGachaBoxSprites;
            // Value is only read after the yield above has finished.
            Model.BoxSprites = futureGachaBoxSprites.Value;

            yield return base.LoadAllContent();
        }

        #endregion // Load on Demaind

        #region ILoadScreenView Implementation

        protected override void EnteredScreen()
        {
            base.EnteredScreen();

            // Post-match branch, taken only when the previous screen was a game that ended without
            // a disconnect. It shows an interstitial, plays the awarded slot animation if a kit
            // was won, then runs the runs animation.
            if (Model.WasInGame && !Model.WasDisconnected)
            {
                Globals.AdsManager.ShowInterstital(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.DisplayAdvertising), true, Ads.DisplayAdTypes.FromGame);
                Model.WasInGame = false;
                
                if (Model.WasAwardedKit)
                {
                    // The flag is cleared before the animation plays, so a later entry does not
                    // replay it.
                    Model.WasAwardedKit = false;
                    _gachaScreenView.PlayGachaSlotAnimation(Model.SlotAwarded);
                }

                RunsGachaAnimation();
            }

            // Both flags are reset on every entry, so entering from any other screen skips the
            // post-match branch.
            Model.WasInGame = false;
            Model.WasDisconnected = false;
            PlayerData currentPlayerData = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();
            // The appearance is rebuilt from saved data on each entry, so changes saved on other
            // screens show here.
            CharacterScene.MainMenuCharacterDisplay.UpdateCharacterAppearance(currentPlayerData);
            CharacterScene.TurnOnDisplay(CharacterDisplay.MainMenu);

            if (!Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
            {
                _obPopupPresenter.MenuEntered();

            }

            CardInventoryDataModel _cardDataModel = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
            // The new-card marker follows the card inventory's HasNewCard flag on each entry.
            _layout.CardIndicator.SetActive(_cardDataModel.HasNewCard);

            // For players without the goodwill bag: if onboarding is complete they get the update
            // reward popup, and this branch does not set the flag. Players still onboarding get
            // the flag set and saved with no popup.
            if (!Globals.PlayerData.GetDataModel<PlayerDataModel>().GoodwillBagAwarded)
            {
                if (Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
                {
                    UpdateRewardPopUpScreenPresenter _updateScreen =
                        Globals.PopUps.GetPopUp(PopUpScreenType.UpdateRewards) as UpdateRewardPopUpScreenPresenter;

                    _updateScreen.SetUI("Update Rewards", "Yo! Thanks for the update!");


                    Globals.PopUps.Show(PopUpScreenType.UpdateRewards);
                }
                else
                {
                    Globals.PlayerData.GetDataModel<PlayerDataModel>().GoodwillBagAwarded = true;
                    Globals.PlayerData.Save();
                }
            }
        }

        /// <summary>
        /// Turns off only the main menu display that EnteredScreen turned on.
        /// </summary>
        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            CharacterScene.TurnOffDisplay(CharacterDisplay.MainMenu);
        }

        #endregion // ILoadScreenView Implementation

        #region Unity Methods and Callbacks

        /// <summary>
        /// Listeners are added here once per load. The layout is a component on the loaded prefab's
        /// root object.
        /// </summary>
        protected override void PostLoad()
        {
            base.PostLoad();

            _layout = Physical.GameObject.GetComponent<MainMenuScreenLayout>();
            
            _layout.PlayButton.onClick.AddListener(onPlayButtonPressed);
            _layout.FreeSoftAvailableButton.onClick.AddListener(onFreeSoftButtonPressed);
            _layout.StoreButton.onClick.AddListener(onStoreButtonPressed);
            _layout.AvatarButton.onClick.AddListener(onAvatarButtonPressed);
            _layout.CardsButton.onClick.AddListener(onCardsButtonPressed);

            _layout.SettingsButton.onClick.AddListener(onSettingsButtonPressed);

            _gachaScreenView.PostLoad(_layout.GachaParent);
        }

        /// <summary>
        /// Tells the model the game is starting before raising the event.
        /// </summary>
        private void onPlayButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            Model.OnStartButtonPressed();
            ModeMenuButtonPressed?.Invoke();
        }

        /// <summary>
        /// Passes the new name text unchanged to PlayerNameChanged subscribers.
        /// </summary>
        private void onPlayerNameInputFieldChanged(string updatedName)
        {
            PlayerNameChanged?.Invoke(updatedName);
        }

        /// <summary>
        /// Like every button handler here, it plays the shared button sound in the section scope
        /// before raising its event.
        /// </summary>
        private void onFreeSoftButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            FreeSoftButtonPressed?.Invoke();
        }

        private void onAvatarButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            AvatarButtonPressed?.Invoke();
        }

        private void onStoreButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            StoreButtonPressed?.Invoke();
        }

        private void onCardsButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            CardsButtonPressed?.Invoke();
        }

        private void onSettingsButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            SettingsButtonPressed?.Invoke();
        }


        #endregion // Unity Methods and Callbacks

        #region IMainMenuScreenView Implementation

        /// <summary>
        /// Writes the already formatted time string to the layout as is.
        /// </summary>
        public void SetDailyDealTime(string time)
        {
            _layout.DailyDealTimeLeftText.text = time;
        }

        /// <summary>
        /// Shows exactly one of the available and unavailable objects. For example, canCollect
        /// false with 50 shows the unavailable object and sets the text to "50".
        /// </summary>
        public void SetDailyButtonState(bool canCollect, int rewardAmount)
        {
            _layout.FreeSoftAvailableButton.gameObject.SetActive(canCollect);
            _layout.FreeSoftNotAvailableObject.gameObject.SetActive(!canCollect);
            _layout.FreeSoftAmountText.text = rewardAmount.ToString();
        }

        /// <summary>
        /// Reads the highest match score from the game screen model. A score of 42 writes "+42" to
        /// both texts, shows the animation object and starts the gacha runs animation. A score of
        /// zero or less changes nothing.
        /// </summary>
        public void RunsGachaAnimation()
        {
            int currentScore = Globals.PlayerData.GetDataModel<GameScreenModel>().StatsTrackingData.HighestMatchScore;

            if (currentScore > 0)
            {
                _layout.RunsScoredShadowText.text = "+" + currentScore;
                _layout.RunsScoredText.text = "+" + currentScore;
                _layout.RunsGachaAnimationObject.SetActive(true);

                _gachaScreenView.DoRunsAnimation();

            }
        }

        #endregion // IMainMenuScreenView Implementation
    }
}
