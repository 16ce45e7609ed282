using Firebase.Analytics;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using PriveZa.Analytics;
using System;
using System.Collections.Generic;
using Tech.General;

namespace StickCricket.View.Analytics
{
    /// <summary>
    /// Firebase analytics manager.
    /// </summary>
    class FirebaseAnalyticsManager : IAnalyticsManager
    {
        /// <summary>
        /// Fetches the stats tracking data model.
        /// </summary>
        /// <value>The stats data.</value>
        private StatsTrackingDataModel StatsData
        {
            get
            {
                return (Globals.PlayerData.GetDataModel<StatsTrackingDataModel>());
            }
        }

        public FirebaseAnalyticsManager()
        {
        }

        /// <summary>
        /// Initialise this instance.
        /// </summary>
        public void Initialise()
        {
        }

        /// <summary>
        /// Logs the event.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        public void LogEvent(string eventName)
        {
            FirebaseAnalytics.LogEvent(eventName);
        }

        /// <summary>
        /// Logs the event with parameters.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        /// <param name="parameters">Parameters.</param>
        /// <param name="addDefaultParameters"></param>
        public void LogEventWithParameters(string eventName
            , Dictionary<string, object> parameters
            , bool addDefaultParameters = false)
        {
            //Add all the default stats parameters
            Dictionary<string, object> outputParams = addParameters(parameters, addDefaultParameters);

            // The array is sized to the merged dictionary, so every entry must fill one slot or
            // the call throws before logging.
            Parameter[] parameterArray = new Parameter[outputParams.Count];
            int index = 0;
            //Log the event
            foreach (KeyValuePair<string, object> element in outputParams)
            {
                // A null parameter value throws here, because GetType is called on it.
                Type stringType = element.Value.GetType();

                // Only exact string and int values are accepted; a long, float or bool reaches the
                // throw below and nothing is logged.
                if (stringType.Equals(typeof(string)))
                {
                    string input = (string)element.Value;
                    Log.Info("Log Event : " + eventName + " with parameter : " + element.Key + " : " + input, true);
                    parameterArray[index] = new Parameter(element.Key, input);
                }
                else if (stringType.Equals(typeof(int)))
                {
                    int input = (int)element.Value;
                    Log.Info("Log Event : " + eventName + " with parameter : " + element.Key + " : " + input, true);
                    parameterArray[index] = new Parameter(element.Key, input);
                }
                else
                {
                    // Throwing mid-loop means the whole event is dropped, not just the bad
                    // parameter.
                    throw new Exception("Type not supported : " + stringType + " for key: " + element.Key);
                }

                index++;
            }

            // Reached only when every value was a string or an int.
            FirebaseAnalytics.LogEvent(eventName, parameterArray);
        }

        /// <summary>
        /// Adds parameters.
        /// </summary>
        /// <returns>The parameters.</returns>
        /// <param name="parameters">Parameters.</param>
        private Dictionary<string, object> addParameters(Dictionary<string, object> parameters, bool addDefaultParameters)
        {
            Dictionary<string, object> outputParams;

            // Defaults go in first, so a caller key of "MatchesPlayed" or "MatchesWon" collides
            // with them.
            if (addDefaultParameters)
            {
                //Append the default stats object
                //Add all the default stats parameters
                outputParams = getParameters();
            }
            else
            {
                outputParams = new Dictionary<string, object>();
            }

            // A null parameters dictionary throws here even when defaults are requested.
            foreach (var element in parameters)
            {
                // Add throws on a duplicate key rather than overwriting the default.
                outputParams.Add(element.Key, element.Value);
            }

            return outputParams;
        }

        /// <summary>
        /// Gets the default parameters.
        /// </summary>
        /// <returns>The parameters.</returns>
        private Dictionary<string, object> getParameters()
        {
            // Both stats are read fresh from player data on every call, so they reflect the counts
            // at log time.
            Dictionary<string, object> retval = new Dictionary<string, object>();

            retval.Add("MatchesPlayed", StatsData.TotalMatches);
            retval.Add("MatchesWon", StatsData.TotalWins);

            return (retval);
        }
    }
}
