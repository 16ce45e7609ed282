/*
 * Sends analytics calls on to a list of child managers. Initialise initialises each child in list
 * order and then marks this manager ready. LogEvent and LogEventWithParameters pass to every child
 * only once that flag is set, and calls made before then are dropped with a warning rather than
 * queued.
 */
using System.Collections.Generic;
using Tech.General;

namespace PriveZa.Analytics
{
    public class AnalyticsManager : IAnalyticsManager
    {
        public const string MatchesPlayedParameter = "MatchesPlayed";
        public const string MatchesWonParameter = "MatchesWon";

        private readonly List<IAnalyticsManager> AnalyticsManagers = new List<IAnalyticsManager>();

        public AnalyticsManager(List<IAnalyticsManager> analyticsManagers)
        {
            // Copies the given managers into its own list, so later changes to the caller's list
            // do not change who receives events; a null list throws here.
            AnalyticsManagers.AddRange(analyticsManagers);
        }

        public bool IsInitialised { get; private set; }

        public void Initialise()
        {
            foreach (var manager in AnalyticsManagers)
            {
                manager.Initialise();
            }
            // Set only after every child has returned, so if one child throws, the flag stays
            // false and all later logging is refused.
            IsInitialised = true;
        }

        public void LogEvent(string eventName)
        {
            if (IsInitialised)
            {
                foreach (var manager in AnalyticsManagers)
                {
                    manager.LogEvent(eventName);
                }
            }
            else
            {
                Log.Warning("Analytics not Initialised");
            }
        }

        public void LogEventWithParameters(string eventName, Dictionary<string, object> parameters, bool includeDefaultParameters = false)
        {
            if (IsInitialised)
            {
                foreach (var manager in AnalyticsManagers)
                {
                    manager.LogEventWithParameters(eventName, parameters, includeDefaultParameters);
                }
            }
            else
            {
                Log.Warning("Analytics not Initialised");
            }
        }
    }
}
