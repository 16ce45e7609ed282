/*
 * Provides the rating_prompt remote value as a JSON string and falls back to a default serialised
 * from RateGamePromptData when no remote value can be used. The default is built once in the
 * constructor for the getter and is rebuilt on each GetDefaults call.
 */
using PriveZa.RemoteConfig;
using StickCricket.Logic.Core;

using System.Collections.Generic;

namespace StickCricket.Logic.RemoteConfig
{
	public class RateGamePromptConfigData : IConfigData
	{
		private readonly string		DefaultRatingPrmoptData;
		
		private const string RemoteConfigString				= "rating_prompt";
		
		public RateGamePromptConfigData()
		{
			DefaultRatingPrmoptData = getDefaultRatingPromptData();
		}
		
		public string RemoteConfig
		{
			get { return Globals.RemoteConfigManager.GetString(RemoteConfigString, DefaultRatingPrmoptData); }
		}

		public Dictionary<string, object> GetDefaults()
		{
			Dictionary<string, object> result = new Dictionary<string, object>();

			result.Add(RemoteConfigString, getDefaultRatingPromptData());
			
			return result;
		}
		
		private string getDefaultRatingPromptData()
		{
		    RemoteConfigPlatformVersionsData apple = new RemoteConfigPlatformVersionsData
		    {
		        StoreID = "apple",
		    };

		    // One entry, version "0.0.1" with state "off", is shared by both store arrays, so
		    // apple and google refer to the same object.
		    RemoteConfigVersionControlData version = new RemoteConfigVersionControlData("0.0.1", "off");

		    apple.Versions = new RemoteConfigVersionControlData[] { version };

		    RemoteConfigPlatformVersionsData google = new RemoteConfigPlatformVersionsData
		    {
		        StoreID = "google",
		        Versions = new RemoteConfigVersionControlData[] { version }
		    };

		    RemoteConfigPlatformVersionsData[] versionsData = new RemoteConfigPlatformVersionsData[] { apple, google };

		    // The array {1,2,3} fills TotalWinsBeforeShowing in the default.
		    RateGamePromptData rateGamePromptData = new RateGamePromptData(new int[] {1,2,3}, versionsData);

			return Newtonsoft.Json.JsonConvert.SerializeObject(rateGamePromptData);
		}
	}
}
