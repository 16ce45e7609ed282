/*
 * Holds the game's shared services in static properties and builds them in one ordered startup
 * coroutine. Intialise must run first, since LoadAsync uses the PlayerData it stores. LoadAsync
 * then brings up remote config, ads, metadata, saved player data, login, purchasing,
 * notifications, pop-ups and the consumable and gacha managers. It advances the loading bar at 0,
 * 0.33, 0.66 and 0.9, and wires consumable and gacha changes to save the player data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PriveZa.Ads;
using PriveZa.Analytics;
using PriveZa.Data;
using PriveZa.IAP;
using PriveZa.PushNotifications;
using PriveZa.Screens.Controller;
using PriveZa.Sections;
using PriveZa.UserLogin;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Data;
using StickCricket.Logic.DevOptions;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Screens.FrontEnd.Loading;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Utility;
using StickCricket.View.LocalNotification;
using Tech.General;

namespace StickCricket.Logic.Core
{
    public static class Globals
    {
        #region Private Variables

        private static bool _isInitialised;
        private static IPushNotificationHandler _pushNotificationHandler = null;

        #endregion

        #region Properties

        /// <summary>
        /// This is null while the section controller has no current section; it reads
        /// SectionController, which LoadAsync sets.
        /// </summary>
        public static ScreenController CurrentScreenController
        {
            get
            {
                ISection currentSection = SectionController.CurrentSection;
                return currentSection?.ScreenController;
            }
        }

        public static LoadingScreenModel LoadingScreenModel { get; private set; }
        public static StickCricketSectionController SectionController { get; private set; }
        public static ConsumableManager ConsumablesManager { get; private set; }
        public static IPurchaseManager PurchaseManager { get; private set; }
        public static IAdsManager AdsManager { get; private set; }
        public static IPlayerData PlayerData { get; private set; }
        public static StickCricket.Logic.Screens.PopUps.PopUps PopUps { get; private set; }
        public static IAnalyticsManager Analytics { get; private set; }
        public static StickCricket.Logic.RemoteConfig.RemoteConfigManager RemoteConfigManager { get; private set; }
        public static UserLoginManager UserLoginManager { get; private set; }
        public static ILocalNotificationHandler LocalNotificationHandler { get; private set; }
        public static IOnAppPauseUtility OnAppPausedUtility { get; private set; }
        public static LoadingScreenPresenter LoadingScreenPresenter { get; private set; }
        public static GachaManager GachasManager { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the player data and analytics services and starts analytics; LoadAsync calls
        /// PlayerData.Load, so this call has to come before it.
        /// </summary>
        public static void Intialise(IPlayerData playerData, IAnalyticsManager analyticsManager)
        {
            PlayerData = playerData;
            Analytics = analyticsManager;
            Analytics.Initialise();
        }

        public static IEnumerator LoadAsync(StickCricketSectionController sectionController, LoadingScreenPresenter loadingScreenPresenter, Settings settings)
        {
            // A second call after a completed load throws; the flag is set only at the very end,
            // once every step has run.
            if (_isInitialised)
            {
                throw new InvalidOperationException("Attempting to intiialise Globals twice.");
            }

            LoadingScreenPresenter = loadingScreenPresenter;
            LoadingScreenPresenter.ShowLoadingProgress(0f, "Loading...");

            OnAppPausedUtility = settings.OnAppPauseUtility;
            OnAppPausedUtility.Initialise();

            using (new CodeDiagnostic("MetaData.Initialise"))
            {
                MetaData.Initialise(true);
            }

            using (new CodeDiagnostic("RemoteConfigManager.Initialise"))
            {
                RemoteConfigManager = new StickCricket.Logic.RemoteConfig.RemoteConfigManager();
                yield return RemoteConfigManager.Initialise(settings.RemoteConfig);
                LoadingScreenPresenter.ShowLoadingProgress(0.33f, "Loading...");

                // Only the exact string "gamelift" selects the GameLift server type; "local" and
                // every other value select Local.
                string remoteConfigServerString = RemoteConfigManager.ConstantsData.DefaultServer;
                switch (remoteConfigServerString)
                {
                    case "gamelift":
                        FrontEndDevOptionsLogic.ServerType = ServerType.GameLift;
                        break;
                    case "local":
                    default:
                        FrontEndDevOptionsLogic.ServerType = ServerType.Local;
                        break;
                }
            }

            AdsManager = settings.AdsHandler;
            // The ads setup is a JSON string from remote config, parsed with Unity's JsonUtility,
            // so it depends on RemoteConfigManager having initialised above.
            string json = RemoteConfigManager.ConstantsData.DisplayAdvertising;
            DisplayerAdvertisingData displayData = UnityEngine.JsonUtility.FromJson<DisplayerAdvertisingData>(json);
            AdsManager.Initialise(displayData);

            SectionController = sectionController;

            // Metadata was only initialised above; its data is loaded here, and the stadium list
            // used by the trophy recount at the end comes from it.
            yield return MetaData.Instance.LoadData();
            LoadingScreenPresenter.ShowLoadingProgress(0.66f, "Loading...");

            // Player data is loaded before anything reads its data models, starting with the
            // social-login flag passed to UserLoginManager.
            PlayerData.Load();

            UserLoginManager = new UserLoginManager(settings.UserLogin, PlayerData.GetDataModel<PlayerDataModel>().HasSocialLoggedIn);

            PurchaseManager = settings.PurchaseManager;
            PurchaseManager.InitializePurchasing();

            _pushNotificationHandler = settings.PushNotificationHandler;
            _pushNotificationHandler.Initialise();

            LocalNotificationHandler = settings.NotificationHandler;
            LocalNotificationHandler.Initialise();

            LoadingScreenModel = new LoadingScreenModel();

            PopUps = new StickCricket.Logic.Screens.PopUps.PopUps(settings.PopUpsFactory);
            yield return PopUps.LoadAsync();
            LoadingScreenPresenter.ShowLoadingProgress(0.9f, "Loading...");

            // Both change events are static, so these handlers save player data after every
            // consumable or gacha change from then on.
            ConsumablesManager = new ConsumableManager(PlayerData);
            ConsumableManager.ConsumablesChanged += PlayerData.Save;

            GachasManager = new GachaManager();
            GachaManager.GachaChanged += PlayerData.Save;

            ConsumablesDataModel consumablesDataModel = PlayerData.GetDataModel<ConsumablesDataModel>();
            // Saved consumable data whose stored version is 1 or 2 gets its trophy count rebuilt
            // from the per-stadium stars; later versions are left as they are.
            if (consumablesDataModel.DeserialisedVersion == 1 || consumablesDataModel.DeserialisedVersion == 2)
            {
                applyStadiumTrophyFix(consumablesDataModel);
            }

            _isInitialised = true;
        }

        public static void Destroy()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clamps every stadium's earned stars into the range 0 to that stadium's MaxTrophies,
        /// writes the sum as the trophy balance and saves. For example, stars of -2, 4 and 9 with a
        /// maximum of 5 each become 0, 4 and 5, giving 9 trophies. The balance is set on the data
        /// model directly, so no ConsumableManager event fires and the explicit save is needed.
        /// </summary>
        private static void applyStadiumTrophyFix(ConsumablesDataModel consumablesDataModel)
        {
            int totalTrophies = 0;
            MetaDataModel metaDataModel = PlayerData.GetDataModel<MetaDataModel>();

            for (int i = 0; i < MetaData.Instance.AllStadiums.Count; i++)
            {
                uint stadiumId = MetaData.Instance.AllStadiums[i].ID;
                metaDataModel.StadiumEarnedStars[stadiumId] = Math.Max(0, metaDataModel.StadiumEarnedStars[stadiumId]);
                metaDataModel.StadiumEarnedStars[stadiumId] = Math.Min(metaDataModel.StadiumEarnedStars[stadiumId], (int)MetaData.Instance.AllStadiums[i].MaxTrophies);
                totalTrophies += metaDataModel.StadiumEarnedStars[stadiumId];
            }

            consumablesDataModel.Consumables[ConsumableType.Trophies].Value = totalTrophies;
            PlayerData.Save();
        }

        #endregion

        /// <summary>
        /// Platform services handed in by the caller; LoadAsync either initialises each one
        /// directly or passes it to the manager that uses it.
        /// </summary>
        public struct Settings
        {
            public IPurchaseManager PurchaseManager;
            public IScreenFactory PopUpsFactory;
            public PriveZa.RemoteConfig.IRemoteConfig RemoteConfig;
            public Dictionary<UserLoginTypes, IUserLogin> UserLogin;
            public IAdsManager AdsHandler;
            public IPushNotificationHandler PushNotificationHandler;
            public ILocalNotificationHandler NotificationHandler;
            public IOnAppPauseUtility OnAppPauseUtility;
        }
    }
}
