/*
 * Serves as the game's entry point: it wires up the global services and runs the startup sequence.
 * The constructor finds the scene objects, initialises Globals with local save data and analytics,
 * and builds the settings that the base controller reads through GlobalsSettings. LoadAsync loads
 * GameGlobals, applies debug options, runs the base loading and combines meta data. It then either
 * starts the tutorial or moves to the front end. The section controller is created only at the end
 * of the loading screen setup.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.DevOptions;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Screens;
using StickCricket.Logic.Screens.FrontEnd.Loading;
using StickCricket.Logic.Sections;
using StickCricket.View.Analytics;
using StickCricket.View.IAP;
using StickCricket.View.LocalNotification;
using StickCricket.View.PushNotifications;
using StickCricket.View.RemoteConfig;
using StickCricket.View.Screens;
using StickCricket.View.Screens.FrontEnd.Loading;
using StickCricket.View.Screens.PopUps;
using StickCricket.View.Sections;
using StickCricket.View.Tutorial;
using StickCricket.View.UserLogin;
using StickCricket.View.Utility;
using PriveZa.Ads;
using PriveZa.Analytics;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Tech.General;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Core
{
    /// <summary>
    /// This is the (main) game controller, which is an entry point for the entire game.
    /// </summary>
    internal class StickCricketGameController : GameController
    {
        /// <summary>
        /// Every read of Logger creates a new UnityLogger.
        /// </summary>
        public override Tech.General.ILogger Logger { get { return new UnityLogger(); } }
        public override StickCricketSectionController SectionController { get { return _sectionController; } }

        protected override Globals.Settings GlobalsSettings { get { return GlobalsLoadSettings; } }

        //private GameController variables.
        private StickCricketSectionController _sectionController;
        /// <summary>
        /// The new modifier hides the base member, so assigning this field does not set the base
        /// one.
        /// </summary>
        private new readonly GameObject MainGameObject;
        private readonly GameObject CanvasGameObject;
        private readonly Globals.Settings GlobalsLoadSettings;

        public StickCricketGameController()
        {
            // GameObject.Find and transform.Find return null when the named object is absent, so a
            // scene without StickCricketMain or its ScreenCanvas child fails here with a
            // NullReferenceException.
            MainGameObject = GameObject.Find("StickCricketMain");

            CanvasGameObject = MainGameObject.transform.Find("ScreenCanvas").gameObject;

            Globals.Intialise(new LocalSavePlayerData(), new AnalyticsManager(AnalyticsFactory.Create()));

            GlobalsLoadSettings = new Globals.Settings()
            {
                PurchaseManager = PuchaseManagerFactory.Create(),
                PopUpsFactory = new PopUpFactory(),
                RemoteConfig = new FirebaseRemoteConfigHandler(),
                UserLogin = new Dictionary<PriveZa.UserLogin.UserLoginTypes, PriveZa.UserLogin.IUserLogin>(UserLoginFactory.Create()),
                AdsHandler = new AdManager(new StickCricket.View.Ads.UnityAdsManager(), new StickCricket.View.Ads.InterstitialAdsDisplayManager()),
                PushNotificationHandler = PushNotificationFactory.Create(),
                OnAppPauseUtility = new OnAppPauseUtility(),
                NotificationHandler = new LocalNotificationManager(LocalNotificationFactory.Create())
            };

            //initialise the BackButtonHandler to always exist
            new BackButtonHandler();
        }

        /// <summary>
        /// Loads the entry data and initialises the game.
        /// </summary>
        /// <returns>The async.</returns>
        public override IEnumerator LoadAsync()
        {
            // GameGlobals loads first because setDebugOptions reads GameGlobals.Debug.
            // setDebugOptions runs before base.LoadAsync, so the save file is deleted and the
            // server settings are applied before the base loading continues.
            yield return GameGlobals.LoadAsync(CanvasGameObject);
            setDebugOptions();
            yield return base.LoadAsync();

            yield return GameGlobals.MetaData.CombineData();

            OnBoardingDataModel tutorialDataModel = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();

            // Marks onboarding complete before the check below, so the debug flag sends startup
            // down the front-end path.
            if (GameGlobals.Debug.DisableTutorial)
            {
                tutorialDataModel.UpdateOnBoardingState(OnBoardingStates.Tutorial_Complete);
            }

            if (!tutorialDataModel.IsOnBoardingGameTutorialComplete())
            {
                yield return Tutorial.Tutorial.StartTutorial();
            }
            else
            {
                yield return SectionController.TransitionToSection(SectionType.FrontEnd);
            }
        }

        private void setDebugOptions()
        {
            // Outside the editor this flag keeps its false default, so the save file is only
            // deleted in editor runs.
            if (GameGlobals.Debug.ResetSaveDataOnStart && File.Exists(LocalSavePlayerData.SaveFilePath))
            {
                File.Delete(LocalSavePlayerData.SaveFilePath);
            }

            FrontEndDevOptionsLogic.ServerType = GameGlobals.Debug.DefaultServerType;
            ServerFactory.CustomServerIPAddress = GameGlobals.Debug.CustomServerIPAddress;
        }

        protected override ILoadingSceenView GetLoadingScreenView()
        {
            GameObject loadingScreenObject = CanvasGameObject.transform.Find("LoadingScreen").gameObject;
            return new LoadingScreenView(loadingScreenObject);
        }

        /// <summary>
        /// SectionController stays null until this method has finished the base setup and reached
        /// its last line.
        /// </summary>
        protected override IEnumerator SetupLoadingScreen()
        {
            yield return base.SetupLoadingScreen();

            // Once loading has complete, the flow loop is only controlled via the section controller
            _sectionController = new StickCricketSectionController(LoadingScreenPresenter, new SectionFactory());
        }
    }
}
