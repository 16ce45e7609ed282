/*
 * Opens the support feedback web page in the system browser, then logs an analytics event with the
 * player's total match count.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Utility.Analytics;

using UnityEngine;

namespace StickCricket.Logic.Screens.FrontEnd
{
	internal static class Feedback
	{
		public static void GoToFeedbackForm()
		{
			Application.OpenURL("https://www.support.example/mobile-support/?game-feedback");
            AnalyticsUtility.LogFeedbackGathered(Globals.PlayerData.GetDataModel<StatsTrackingDataModel>().TotalMatches);
		}
	}
}
