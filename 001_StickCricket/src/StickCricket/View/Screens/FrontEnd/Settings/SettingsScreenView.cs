/*
 * Settings screen showing the app version, a sound toggle, login and logout buttons, support,
 * credits and disclaimer panels, and buttons that open external pages. CreatePhysicals builds the
 * credits and disclaimer presenters, and PostLoad instantiates their views after wiring the layout
 * buttons, so both presenters must already exist. Each entry hides both sub-panels, sets the sound
 * label from the saved PlayingSounds setting and syncs the login buttons with the login manager.
 * Later login changes arrive through the LoggedIn event, which is unsubscribed on deletion. The
 * support button only raises FeedbackButtonPressed for listeners.
 */
namespace StickCricket.View.Screens.FrontEnd.Settings
{
    using StickCricket.Generated;
    using _Assets = StickCricket.Generated._Assets;
    using StickCricket.Logic.Core;
    using StickCricket.Logic.Data;
    using StickCricket.Logic.Screens.FrontEnd.Settings;
    using StickCricket.View.Core;
    using StickCricket.View.Screens.PopUps;
    using StickCricket.View.Screens.View;

    using System;
    using System.Collections;
  
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;
    using Application = UnityEngine.Application;
    using GameObject = UnityEngine.GameObject;

    using IEnumerator = System.Collections.IEnumerator;

    internal class SettingsScreenView :
        SectionScreenView<SettingsScreenModel, Logic.Sections.FrontEndSection>,
        ISettingsScreenView

    {
        private SettingsScreenLayout _layout;
        /// <summary>
        /// Sub-panels owned by this screen and shown over it; both are hidden again on every entry.
        /// </summary>
        CreditsScreenPresenter _creditsScreen;
        DisclaimerScreenPresenter _disclaimerScreen;
        public SettingsScreenView(Logic.Sections.FrontEndSection section) :
            base(section, "SettingsScreenView")
        {

        }

        #region Events

        public event Action FeedbackButtonPressed;

        #endregion

        #region Physical

        protected override object PrefabKey => _Assets.Menus.SettingsScreen;

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            _creditsScreen = new CreditsScreenPresenter(new CreditsScreenView(this));
            _disclaimerScreen = new DisclaimerScreenPresenter(new DisclaimerScreenView(this));
        }
        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = new SettingsScreenLayout(Physical.GameObject);

            // The version label shows the running application's version string.
            _layout._versiontextTextmeshprougui.text = UnityEngine.Application.version;


            _layout._playstoreloginbuttonButton.onClick.AddListener(onPlayStoreLoginButtonPressed);
            _layout._playstorelogoutbuttonButton.onClick.AddListener(onPlayStoreLogoutButtonPressed);

            _layout._socialloginbuttonButton.onClick.AddListener(onSocialLoginButtonPressed);

            _layout._supportbuttonButton.onClick.AddListener(onSupportButtonPressed);
            _layout._creditsbuttonButton.onClick.AddListener(onCreditsButtonPressed);
            _layout._disclaimerbuttonButton.onClick.AddListener(onDisclaimerButtonPressed);

            _layout._facebookbuttonButton.onClick.AddListener(onSocialFollowFacebookButtonPressed);
            _layout._twitterbuttonButton.onClick.AddListener(onSocialFollowTwitterButtonPressed);

            _layout._moregamesbuttonButton.onClick.AddListener(onMoreGamesButtonPressed);
            _layout.SoundOnOffButton.onClick.AddListener(ChangeVolumeSettings);

            _layout.LogOutButton.onClick.AddListener(onSocialLogOUtBUttonPressed);

            _creditsScreen.InstantiateViews();
            _disclaimerScreen.InstantiateViews();
            // Hides both store login buttons once at load.
            UpdatePlayStoreLogin();


            Globals.UserLoginManager.LoggedIn += onLoggedInChanged;
            Deleted += (t) =>
            {
                Globals.UserLoginManager.LoggedIn -= onLoggedInChanged;
            };
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();

            // The click sound plays on every entry, scoped to this view.
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
            Generated._Assets.Audio.button, this);
            _creditsScreen.CreditsSetActive(false);
            _disclaimerScreen.DisclaimerSetActive(false);
            // The label follows the stored setting: "SOUND ON" when PlayingSounds is true, "SOUND
            // OFF" otherwise.
            if (Globals.PlayerData.GetDataModel<SettingsDataModel>().PlayingSounds)
            {
                _layout._soundText.text = "SOUND ON";
            }
            else
            {
                _layout._soundText.text = "SOUND OFF";
            }

            // Syncs the buttons now, because onLoggedInChanged otherwise runs only when LoggedIn
            // fires.
            onLoggedInChanged(Globals.UserLoginManager.IsLoggedIn);
        }

        /// <summary>
        /// Toggles the stored setting through the data model, then reads it back to set the label.
        /// The click sound plays only when sound has just been turned on, so turning it off makes
        /// no sound.
        /// </summary>
        public void ChangeVolumeSettings()
        {
            Globals.PlayerData.GetDataModel<SettingsDataModel>().ChangeVolumeSettings();
            if (Globals.PlayerData.GetDataModel<SettingsDataModel>().PlayingSounds)
            {
                _layout._soundText.text = "SOUND ON";
                GameGlobals.AudioManager.PlayOneShotAudioAsync(
                Generated._Assets.Audio.button, this);
            }
            else
            {
                _layout._soundText.text = "SOUND OFF";

            }

        }
        #endregion
        #region User Input

        private void onPlayStoreLoginButtonPressed()
        {
        }
        private void onPlayStoreLogoutButtonPressed()
        {
        }
        /// <summary>
        /// Hides both store login and logout buttons, whatever the login state.
        /// </summary>
        public void UpdatePlayStoreLogin()
        {
            _layout._playstoreloginbuttonButton.gameObject.SetActive(false);
            _layout._playstorelogoutbuttonButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Starts a login; the buttons change only through onLoggedInChanged, when LoggedIn fires
        /// or on the next entry.
        /// </summary>
        private void onSocialLoginButtonPressed()
        {
            Globals.UserLoginManager.Login(PriveZa.UserLogin.UserLoginTypes.Facebook);
        }

        private void onSocialLogOUtBUttonPressed()
        {
            Globals.UserLoginManager.LogOut();
        }
        private void onSupportButtonPressed()
        {
            if (FeedbackButtonPressed != null)
                FeedbackButtonPressed();
        }
        /// <summary>
        /// Shows the panel, then plays the click sound; the panel's own back button hides it.
        /// </summary>
        private void onCreditsButtonPressed()
        {
            _creditsScreen.CreditsSetActive(true);
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                Generated._Assets.Audio.button, this);

        }
        private void onDisclaimerButtonPressed()
        {

            _disclaimerScreen.DisclaimerSetActive(true);
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                Generated._Assets.Audio.button, this);
        }

        /// <summary>
        /// Opens a fixed external page with the platform's default handler; the next two handlers
        /// work the same way.
        /// </summary>
        private void onSocialFollowFacebookButtonPressed()
        {
            UnityEngine.Application.OpenURL("https://www.facebook.com/examplegame/");
        }

        private void onSocialFollowTwitterButtonPressed()
        {
            UnityEngine.Application.OpenURL("https://twitter.com/examplegame");
        }
        private void onMoreGamesButtonPressed()
        {
            UnityEngine.Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        }
        
        /// <summary>
        /// Exactly one button is visible: logout when loggedIn is true, the social login button
        /// otherwise.
        /// </summary>
        private void onLoggedInChanged(bool loggedIn)
        {
            _layout.LogOutButton.gameObject.SetActive(loggedIn);
            _layout._socialloginbuttonButton.gameObject.SetActive(!loggedIn);
        }
        #endregion
    }
}
