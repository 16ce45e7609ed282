/*
 * Shows the player's profile. On entry it turns on the single-character display in the shared
 * character scene and fills the name field and six career stat texts from global player data, and
 * on exit it turns that display off. LoadAllContent waits for the base content and the flag
 * finder's load, then draws the flag once without sound. Later FlagChanged events from the model
 * redraw the flag through the same onFlagChanged path, this time with a click sound and an
 * analytics event. Finished name edits are forwarded to UpdatePlayerName subscribers, and the flag
 * button opens the flag pop-up.
 */
namespace StickCricket.View.Screens.FrontEnd.PlayerProfile
{
    using StickCricket.Logic.Utility.Analytics;
    using System;
    using System.Collections;
    using StickCricket.Generated;
    using _Assets = StickCricket.Generated._Assets;
    using StickCricket.View.Core;
    using StickCricket.View.PlayerCharacter;
    using StickCricket.View.Screens.View;

    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    using IEnumerator = System.Collections.IEnumerator;
    using StickCricket.Logic.Core;
    using StickCricket.Logic.Data;
    using StickCricket.Logic.Screens.FrontEnd.PlayerProfile;
    internal class PlayerProfileDisplayScreenView :
        SectionScreenView<PlayerProfileScreenModel, Logic.Sections.FrontEndSection>,
        IPlayerProfileDisplayScreenView

    {
        /// <summary>
        /// Component fetched from the loaded prefab in PostLoad; every text, input and flag image
        /// write in this view goes through it.
        /// </summary>
        private PlayerProfileDisplayScreenLayout _layout;
        /// <summary>
        /// Taken from the front-end section's view in the constructor; section.View must be a
        /// FrontEndSectionView, otherwise the as-cast gives null and reading CharacterScene throws.
        /// </summary>
        private readonly CharacterScene CharacterScene;
        /// <summary>
        /// Created with this view as its owner and loaded in LoadAllContent; afterwards it maps
        /// country codes to flag sprites.
        /// </summary>
        private CountryFlagFinder _flagFinder;
        public PlayerProfileDisplayScreenView(Logic.Sections.FrontEndSection section) :
            base(section, "PlayerProfileDisplayScreenView")
        {
            _flagFinder = new CountryFlagFinder(this);
            var view = section.View as Sections.FrontEndSectionView;
            CharacterScene = view.CharacterScene;
        }

        #region Events

        public event Action ChangeButtonPressed;
        public event Action<string> UpdatePlayerName;

        #endregion

        #region Physical

        protected override object PrefabKey => _Assets._Menus.PlayerProfile.PlayerProfileDisplayScreen;

        /// <summary>
        /// The finder's load is awaited before onFlagChanged(true), so the first flag lookup
        /// happens only after the finder has loaded.
        /// </summary>
        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();
            yield return NewCoroutine(_flagFinder.LoadAsync);
            // true marks the initial draw, which skips the click sound and the analytics event.
            onFlagChanged(true);
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            _layout = Physical.GameObject.GetComponent<PlayerProfileDisplayScreenLayout>();

            _layout.ChangeFlagButton.onClick.AddListener(onFlagEditButtonPressed);
            _layout.NameInputField.onEndEdit.AddListener(updatePlayerName);
            Model.FlagChanged += doOnFlagChanged;
            // Unsubscribing on deletion stops the model from calling back into this view and its
            // layout after it is gone.
            Deleted += (t) =>
            {
                Model.FlagChanged -= doOnFlagChanged;
            };
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            // ExitedScreen turns off the same SingleCharacter display, so the two calls stay
            // paired.
            CharacterScene.TurnOnDisplay(CharacterDisplay.SingleCharacter);

           
            var data = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            _layout.NameInputField.text = data.GetPlayerData().PlayerName;

            // Each stat is written with its default ToString, so the texts show plain numbers.
            var stats = Globals.PlayerData.GetDataModel<StatsTrackingDataModel>();
            _layout.CareerEarningsText.text = stats.TotalWinnings.ToString();
            _layout.HighestScoreText.text = stats.HighestMatchScore.ToString();
            _layout.TotalsSixesText.text = stats.TotalSixes.ToString();
            _layout.MatechedWonText.text = stats.TotalWins.ToString();
            _layout.MatchesPlayedText.text = stats.TotalMatches.ToString();
            _layout.BallsFacedText.text = stats.TotalBallsFaced.ToString();

        }
        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            CharacterScene.TurnOffDisplay(CharacterDisplay.SingleCharacter);
        }
        #endregion

        #region User Input

        private void changeButtonClick()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                 Generated._Assets.Audio.button, SectionScope);

            if(ChangeButtonPressed != null)
                ChangeButtonPressed();
        }

        /// <summary>
        /// Passes the text from onEndEdit to subscribers; this view does not write the name into
        /// player data itself.
        /// </summary>
        private void updatePlayerName(string nameText)
        {
            if (UpdatePlayerName != null)
                UpdatePlayerName(nameText);
        }
        #endregion
        private void onFlagEditButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                 Generated._Assets.Audio.button, SectionScope);

            // The pop-up registry returns a general type; the cast requires the Flag entry to be a
            // FlagPopUpScreenPresenter, and SetupUI is called before Show.
            var popUp =
                (Logic.Screens.PopUps.FlagPopUp.FlagPopUpScreenPresenter)
                        Globals.PopUps.GetPopUp(Logic.Screens.PopUps.PopUpScreenType.Flag);

            popUp.SetupUI();

            Globals.PopUps.Show(popUp);
        }
        /// <summary>
        /// Reads the country code from player data rather than from the event, shows the matching
        /// sprite, and stores it in the model before OnUpdateProfile is called.
        /// </summary>
        void onFlagChanged(bool fromLoad)
        {
            string code = Globals.PlayerData.GetDataModel<PlayerDataModel>().PlayerCountryCode;

            var sprite = _flagFinder.GetFlagForCountryCode(code);
            _layout.FlageImage.sprite = sprite;

            // Only model-driven changes (fromLoad false) play the click sound and log the new
            // country code.
            if (!fromLoad)
            {
                GameGlobals.AudioManager.PlayOneShotAudioAsync(
                    Generated._Assets.Audio.button, SectionScope);
                AnalyticsUtility.LogFlagChanged(Globals.PlayerData.GetDataModel<PlayerDataModel>().PlayerCountryCode);
            }

            Model.FlagSprite = sprite;
            Model.OnUpdateProfile();
        }
        /// <summary>
        /// Adapts the parameterless FlagChanged event to onFlagChanged with fromLoad set to false.
        /// </summary>
        void doOnFlagChanged()
        {
            onFlagChanged(false);
        }
    }
}
