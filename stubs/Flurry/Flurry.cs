// Stands in for the Flurry analytics SDK (FlurrySDK): events are written to the log.
using System.Collections.Generic;
using System.Linq;

namespace FlurrySDK
{
    public static class Flurry
    {
        public enum LogLevel
        {
            VERBOSE,
        }

        /// <summary>Collects the session options; Build starts the session.</summary>
        public class Builder
        {
            private bool _logEnabled;

            public Builder WithCrashReporting(bool crashReporting)
            {
                return this;
            }

            public Builder WithLogEnabled(bool logEnabled)
            {
                _logEnabled = logEnabled;
                return this;
            }

            public Builder WithLogLevel(LogLevel logLevel)
            {
                return this;
            }

            /// <summary>
            /// The key is ignored here; the Flurry SDK starts its session with it.
            /// </summary>
            public void Build(string apiKey)
            {
                UnityEngine.Debug.LogFormat("[Flurry] session started (log {0})", _logEnabled ? "on" : "off");
            }
        }

        public static void LogEvent(string eventName)
        {
            UnityEngine.Debug.LogFormat("[Flurry] {0}", eventName);
        }

        public static void LogEvent(string eventName, IDictionary<string, string> parameters)
        {
            UnityEngine.Debug.LogFormat("[Flurry] {0} ({1})", eventName, string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
