/*
 * Parses the current rating_prompt JSON, remote or default, into a RateGamePromptData; each call
 * deserialises again and returns a new object.
 */
using Newtonsoft.Json;
using StickCricket.Logic.Core;
using StickCricket.Logic.Gacha;

namespace StickCricket.Logic.RemoteConfig
{
	public static class RemoteConfigUtility
	{
		public static RateGamePromptData GetRateGamePromptData()
		{
			RateGamePromptData result 	= JsonConvert.DeserializeObject<RateGamePromptData>(Globals.RemoteConfigManager.RatePromptData.RemoteConfig);
			return result;
		}

	}
}
