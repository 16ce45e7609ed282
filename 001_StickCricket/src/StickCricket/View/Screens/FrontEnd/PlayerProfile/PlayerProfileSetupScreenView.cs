/*
 * Profile setup screen with an editable nickname, a flag button that opens an embedded flag list,
 * and login and logout buttons whose visibility follows the login manager. CreatePhysicals builds
 * the flag list presenter, which PostLoad then needs, since PostLoad instantiates the list's views
 * and subscribes to its Close event. updateProfile refreshes the nickname and the login buttons;
 * it runs on every entry and whenever player data raises PlayerProfileUpdated, a subscription
 * removed when the view is deleted. Finished name edits go out through UpdatePlayerName.
 */
namespace StickCricket.View.Screens.FrontEnd.PlayerProfile
{
    using StickCricket.Generated;
    using _Assets = StickCricket.Generated._Assets;
    using StickCricket.Logic.Core;
    using StickCricket.Logic.Data;
    using StickCricket.View.Core;
    using StickCricket.View.Screens.View;
    using System;
    using System.Collections;
    using TMPro;
    using Tech.General;
    using UnityEngine;
    using UnityEngine.UI;

    using IEnumerator = System.Collections.IEnumerator;
    
    using Generated;
    using StickCricket.Logic.Screens.FrontEnd.PlayerProfile;

    internal class PlayerProfileSetupScreenView :
        SectionScreenView<PlayerProfileScreenModel, Logic.Sections.FrontEndSection>,
        IPlayerProfileScreenView

    {
        /// <summary>
        /// Built around the prefab's GameObject in PostLoad; the nickname field and all buttons
        /// come from it.
        /// </summary>
        private PlayerProfileSetupLayout _layout;
        private TMP_InputField _nameField;
        /// <summary>
        /// Created in CreatePhysicals with its own view owned by this screen; hidden on each entry
        /// and shown by the flag button.
        /// </summary>
        private FlagListScreenPresenter _flagList;

        public PlayerProfileSetupScreenView(Logic.Sections.FrontEndSection section) :
            base(section, "PlayerProfileScreenView")
        {
        }

        #region Events

        public event Action<string> UpdatePlayerName;

        #endregion

        #region Physical

        protected override object PrefabKey => _Assets._Menus.PlayerProfile.PlayerProfileSetupScreen;

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            _flagList = new FlagListScreenPresenter(new FlagListScreenView(this));
           
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            _layout = new PlayerProfileSetupLayout(Physical.GameObject);
            _nameField = _layout.NicknameIF;
            // Seeds the field at load; updateProfile rewrites it from PlayerName on each entry and
            // profile update.
            _nameField.text = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData().PlayerName;
            _nameField.onEndEdit.AddListener(onUpdatePlayerName);
            _layout.FlagEditButton.onClick.AddListener(onFlagEditButtonPressed);

            #region Login
            _layout.SocialLoginButton.onClick.AddListener(onSocialLoginButtonPressed);
            _layout.SocialLogoutButton.onClick.AddListener(onSocialLogoutButtonPressed);
            #endregion
            
            var playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            // The data model instance captured here is the same one used for the removal on
            // deletion, so the handler is detached from the object it was added to.
            playerDataModel.PlayerProfileUpdated += updateProfile;

            Deleted += (t) => { playerDataModel.PlayerProfileUpdated -= updateProfile; };

            _flagList.InstantiateViews();
            _flagList.View.Close += onFlagClosed;
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            // The flag list starts hidden on every entry, even if it was open when the screen was
            // left.
            _flagList.HideFlagList();
            updateProfile();
            
        }
        #endregion

        #region User Input

        /// <summary>
        /// Forwards the text from onEndEdit to subscribers without saving it here.
        /// </summary>
        private void onUpdatePlayerName(string nameText)
        {
            if (UpdatePlayerName != null)
                UpdatePlayerName(nameText);
        }
        private void onFlagEditButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                 Generated._Assets.Audio.button, SectionScope);

            _flagList.ActivateFlagList();
        }

        /// <summary>
        /// Called when the flag list raises Close; logs and plays the button sound.
        /// </summary>
        void onFlagClosed()
        {
            Log.Error("Flag closed!");
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                 Generated._Assets.Audio.button, SectionScope);
        }
        #endregion
   
        /// <summary>
        /// Exactly one of the login and logout buttons stays active, chosen from the login
        /// manager's IsLoggedIn.
        /// </summary>
        void updateProfile()
        {
            _layout.NicknameIF.text = Globals.PlayerData.GetDataModel<PlayerDataModel>().PlayerName;
            if (Globals.UserLoginManager.IsLoggedIn)
            {
                _layout.SocialLoginButton.gameObject.SetActive(false);
                _layout.SocialLogoutButton.gameObject.SetActive(true);
            }
            else
            {
                _layout.SocialLoginButton.gameObject.SetActive(true);
                _layout.SocialLogoutButton.gameObject.SetActive(false);
            }
        }

        #region Login
        /// <summary>
        /// Starts a login with the given type; the buttons change only when updateProfile next
        /// runs, for example on PlayerProfileUpdated or the next entry.
        /// </summary>
        private void onSocialLoginButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                 Generated._Assets.Audio.button, SectionScope);
            Globals.UserLoginManager.Login(PriveZa.UserLogin.UserLoginTypes.Facebook);
        }
        /// <summary>
        /// Switches the buttons to the logged-out state right after LogOut without re-reading
        /// IsLoggedIn.
        /// </summary>
        private void onSocialLogoutButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(
                 Generated._Assets.Audio.button, SectionScope);
            Globals.UserLoginManager.LogOut();

            _layout.SocialLoginButton.gameObject.SetActive(true);
            _layout.SocialLogoutButton.gameObject.SetActive(false);
        }
        #endregion
    }
}
