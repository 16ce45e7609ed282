using FlurrySDK;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using PriveZa.Analytics;
using System.Collections.Generic;
using Tech.General;

namespace StickCricket.View.Analytics
{
    internal class FlurryAnalyticsManager : IAnalyticsManager
    {
        private string _currentKey;
        private StatsTrackingDataModel StatsData
        {
            get
            {
                return Globals.PlayerData.GetDataModel<StatsTrackingDataModel>();
            }
        }

        public FlurryAnalyticsManager()
        {
            // The key is fixed at construction, so it must be chosen before Initialise builds the
            // session with it.
            if (BuildInfo.IsSubmissionBuild)
            {
                this._currentKey = "YOUR_FLURRY_RELEASE_API_KEY"; //corresponds to release build key
            }
            else
            {
                this._currentKey = "YOUR_FLURRY_DEBUG_API_KEY"; //corresponds to debug build key
            }
        }

        /// <summary>
        /// Initialise this instance.
        /// </summary>
        public void Initialise()
        {
            var flurryBuilder = new Flurry.Builder();
            // Crash reporting and verbose logging are on in every build, release included.
            flurryBuilder.WithCrashReporting(true)
                .WithLogEnabled(true)
                .WithLogLevel(Flurry.LogLevel.VERBOSE)
                .Build(_currentKey);
        }

        /// <summary>
        /// Logs the event.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        public void LogEvent(string eventName)
        {
            Flurry.LogEvent(eventName);
        }

        /// <summary>
        /// Logs the event with parameters.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        /// <param name="parameters">Parameters.</param>
        /// <param name="addDefaultParameters"></param>
        public void LogEventWithParameters(string eventName, Dictionary<string, object> parameters, bool addDefaultParameters = false)
        {
            // Flurry takes only string values, so every parameter is converted to text.
            var outputParams = new Dictionary<string, string>();

            if (addDefaultParameters)
            {
                //Append the default stats object
                //Add all the default stats parameters
                foreach (var element in getParameters())
                {
                    // Defaults are added first; a caller key matching one of them makes Add throw.
                    outputParams.Add(element.Key, element.Value);
                }
            }

            //Log the event
            foreach (var element in parameters)
            {
                // A null value throws on ToString, and any type is accepted, unlike the Firebase
                // manager.
                outputParams.Add(element.Key, element.Value.ToString());
            }

            Flurry.LogEvent(eventName, outputParams);
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <returns>The parameters.</returns>
        private Dictionary<string, string> getParameters()
        {
            Dictionary<string, string> retval = new Dictionary<string, string>();

            retval.Add("MatchesPlayed", StatsData.TotalMatches.ToString());
            retval.Add("MatchesWon", StatsData.TotalWins.ToString());

            return (retval);
        }
    }
}
