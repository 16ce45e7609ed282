/*
 * Supplies game-wide tuning values that can be overridden remotely. Each property asks the global
 * remote config manager for its key and falls back to a default built here. Defaults come from the
 * generated spreadsheet constants table (daily reward, ad settings) or from literals (gacha,
 * notifications, server, minimum build), and compound values are serialised to JSON strings with
 * Newtonsoft. The constructor computes the defaults once and caches them for the getters, while
 * GetDefaults rebuilds them into a key-to-value dictionary. Because defaults are parsed from
 * spreadsheet text, a missing record or an unparsable cell throws during construction.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using StickCricket.Logic.Ads;
using StickCricket.Logic.Core;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Generated.SpreadsheetData;

using PriveZa.Ads;
using PriveZa.RemoteConfig;

namespace StickCricket.Logic.RemoteConfig
{
	public class ConstantsRemoteConfigData : IConfigData
	{
		/// <summary>
		/// Fallbacks computed once in the constructor; each getter returns its cached value
		/// whenever the manager cannot supply a remote one.
		/// </summary>
		private readonly int		DefaultDailyRewardBonus;
		private readonly string		DefaultRewardedAdvertisingJson;
		private readonly string		DefaultDisplayAdvertisingJson;
		private readonly string		DefaultGachaJson;
		private readonly string		DefaultLocalNotificationJson;
		private readonly string		DefaultServerJson;
		private readonly string		DefaultMinimumSupportedBuild;

		/// <summary>
		/// Remote keys; each one is shared by its getter and by GetDefaults, so renaming one in
		/// only one place splits the remote value from its default.
		/// </summary>
		private const string DailyBonusRewardKey	= "daily_bonus";
		private const string RewardedAdvertisingKey = "rewarded_advertising";
		private const string DisplayAdvertisingKey	= "display_advertising";
		private const string GachaKey				= "gacha";
		private const string LocalNotificationsKey	= "local_notifications"; 
		private const string DefaultServerKey		= "default_server"; 
		private const string MinimumSupportedBuildKey = "minimum_supported_build"; 

		public ConstantsRemoteConfigData()
		{
			DefaultDailyRewardBonus	= getDefaultDailyRewardBonus();

			// One table instance is shared by the two ad builders here, while
			// getDefaultDailyRewardBonus builds its own.
			ConstantsDataData constantsData = new ConstantsDataData();

			DefaultRewardedAdvertisingJson	= getDefaultRewardedAdvertisingJson(constantsData);
			DefaultDisplayAdvertisingJson 	= getDefaultDisplayAdvertisingJson(constantsData);
			DefaultGachaJson				= getDefaultGachaJson();
			DefaultLocalNotificationJson 	= getDefaultLocalNotificaitonsJson();
			DefaultServerJson				= getDefaultServerJson();
			DefaultMinimumSupportedBuild	= getDefaultMinimumSupportedBuild();
		}

		public int DailyRewardBonus
		{
			// Gives the remote integer after a successful fetch, otherwise the spreadsheet's
			// DailyRewardAmount.
			get { return Globals.RemoteConfigManager.GetInt(DailyBonusRewardKey, DefaultDailyRewardBonus); }
		}

		public string RewardedAdvertising
		{
			// A JSON string shaped like RewardedAdvertisingData; readers must deserialise it
			// themselves.
			get { return Globals.RemoteConfigManager.GetString(RewardedAdvertisingKey, DefaultRewardedAdvertisingJson); }
		}

		public string DisplayAdvertising
		{
			get { return Globals.RemoteConfigManager.GetString(DisplayAdvertisingKey, DefaultDisplayAdvertisingJson); }
		}

		public string Gacha
		{
			get { return Globals.RemoteConfigManager.GetString(GachaKey, DefaultGachaJson); }
		}

		public string LocalNotification
		{
			get { return Globals.RemoteConfigManager.GetString(LocalNotificationsKey, DefaultLocalNotificationJson); }
		}

		public string DefaultServer
		{
			get { return Globals.RemoteConfigManager.GetString(DefaultServerKey, DefaultServerJson); }
		}

		public string MinimumSupportedBuild
		{
			get { return Globals.RemoteConfigManager.GetString(MinimumSupportedBuildKey, DefaultMinimumSupportedBuild); }
		}

		/// <summary>
		/// Rebuilds every default instead of returning the cached fields; the sources are the same,
		/// so the values match. The daily bonus is boxed as an int and the rest are strings.
		/// </summary>
		public Dictionary<string, object> GetDefaults()
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
			
			result.Add(DailyBonusRewardKey,		getDefaultDailyRewardBonus());

			ConstantsDataData constantsData = new ConstantsDataData();

			result.Add(RewardedAdvertisingKey,	getDefaultRewardedAdvertisingJson(constantsData));
			result.Add(DisplayAdvertisingKey,	getDefaultDisplayAdvertisingJson(constantsData));
			result.Add(GachaKey, 				getDefaultGachaJson());
			result.Add(LocalNotificationsKey, 	getDefaultLocalNotificaitonsJson());
			result.Add(DefaultServerKey, 	    getDefaultServerJson());
			
			return result;
		}

		private int getDefaultDailyRewardBonus()
		{
			ConstantsDataData constantsData = new ConstantsDataData();
			
			// List.Find returns null when no record has this ID, so reading .Value then throws
			// NullReferenceException; int.Parse throws FormatException on non-numeric text.
			int result = int.Parse(constantsData.Records.Find(x => x.ID == "DailyRewardAmount").Value);
			
			return result;
		}

		private string getDefaultRewardedAdvertisingJson(ConstantsDataData constantsData)
		{
		    // Example: with DailyRewardsPerDay "3" and DailyRewardVideoAmount "50", the JSON is
		    // {"ExtraDailyBonusLimit":3,"ExtraDailyBonusAmount":50}.
		    RewardedAdvertisingData result = new RewardedAdvertisingData
		    {
		        ExtraDailyBonusLimit		= int.Parse(constantsData.Records.Find(x => x.ID == "DailyRewardsPerDay").Value),
		        ExtraDailyBonusAmount		= int.Parse(constantsData.Records.Find(x => x.ID == "DailyRewardVideoAmount").Value),
		    };

			string json = JsonConvert.SerializeObject(result);

			return json;
		}

		private string getDefaultDisplayAdvertisingJson(ConstantsDataData constantsData)
		{
		    // bool.Parse accepts only "True" or "False" (any case, surrounding spaces allowed), so
		    // cells such as "1" or "yes" throw FormatException.
		    DisplayerAdvertisingData result = new DisplayerAdvertisingData
		    {
		        InterstitialAdTimer		        = int.Parse(constantsData.Records.Find(x => x.ID == "InterstitialAdTimer").Value),
		        InterstitialDuringMenus		= bool.Parse(constantsData.Records.Find(x => x.ID == "InterstitialDuringMenus").Value),
		        InterstitialAfterMatch		= bool.Parse(constantsData.Records.Find(x => x.ID == "InterstitialAfterMatch").Value),
		        InterstitialBackgroundReset = bool.Parse(constantsData.Records.Find(x => x.ID == "InstitialBackgroundReset").Value),
		    };

			string json = JsonConvert.SerializeObject(result);

			return json;
		}
		private string getDefaultGachaJson()
		{
		    GachaConfigData result = new GachaConfigData
		    {
		        FreeRefreshTimeInMinutes    = 4 * 60,
		        RunsGachaCost               = 300,
		        RunsGachaCap                = 600,
		    };

			string json = JsonConvert.SerializeObject(result);

			return json;
		}

		private string getDefaultLocalNotificaitonsJson()
		{
			// The notification texts are literals rather than spreadsheet values; the unlock
			// reminder delay is 5 minutes.
			NotificationConfigData result = new NotificationConfigData
			{
				BoxNotUnlockingTitle = "Oops!",
				BoxNotUnlockingDescription = "You forgot to start opening a kit bag.",
				BoxNotUnlockingDelayInMinutes = 5,

				BoxSlotReadyTitle 			= "Kit bag finished unlocking!",
				BoxSlotReadyDescription  	= "One of your kit bags is ready to open.",

				FreeBoxTitle 				= "Free kit bag ready!",
				FreeBoxDescription 			= "You have a free kit bag to collect.",
			};

			string json = JsonConvert.SerializeObject(result);

			return json;
		}

		private string getDefaultServerJson()
		{
			// Plain text rather than JSON; DefaultServer returns it as is.
			string defaultServerVersion = "local";

			return defaultServerVersion;
		}

		private string getDefaultMinimumSupportedBuild()
        {
            // Plain version text that MinimumSupportedBuild returns when no remote value is
            // available.
            string result = "1.0.4";

            return result;
        }
    }
}
