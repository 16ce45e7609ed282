/*
 * Analytics manager that only writes to the log: it records its own initialisation once and logs
 * each event name, with any parameters, instead of sending them anywhere.
 */
using System.Collections.Generic;
using Tech.General;

namespace PriveZa.Analytics
{
    public class DummyAnalyticsManager : IAnalyticsManager
    {
        bool _isInitialised;

        public DummyAnalyticsManager()
        {

        }

        public void Initialise()
        {
            // Stops a second Initialise call from logging success twice; the logging methods do
            // not check this flag.
            if (!_isInitialised)
            {
                Log.Info($"Successfully Initialised");
                _isInitialised = true;
            }
        }

        public void LogEvent(string eventName)
        {
            Log.Info($"DummyAnalyticsManager => LogEvent. EventName = {eventName}");
        }

        public void LogEventWithParameters(string eventName, Dictionary<string, object> parameters, bool addDefaultParameters = false)
        {
            Log.Info($"DummyAnalyticsManager => LogEventWithParameters. EventName = {eventName}, Parameters = {parameters}");
        }
    }
}
