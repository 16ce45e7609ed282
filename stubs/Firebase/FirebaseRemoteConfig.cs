// Stands in for Firebase Remote Config (Firebase.RemoteConfig): a fetch completes with no remote
// values, so every value comes from the defaults set by the caller.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public class ConfigSettings
    {
        public bool IsDeveloperMode { get; set; }
    }

    /// <summary>Where a value came from.</summary>
    public enum ValueSource
    {
        StaticValue,
        RemoteValue,
        DefaultValue,
    }

    /// <summary>A config value kept as text, read as the type asked for.</summary>
    public struct ConfigValue
    {
        private readonly string _text;

        internal ConfigValue(string text, ValueSource source)
        {
            _text = text ?? string.Empty;
            Source = source;
        }

        public ValueSource Source { get; }
        public string StringValue { get { return _text ?? string.Empty; } }
        public bool BooleanValue { get { return bool.TryParse(_text, out bool value) && value; } }
        public double DoubleValue { get { return double.TryParse(_text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0; } }
        public long LongValue { get { return long.TryParse(_text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0; } }
    }

    public static class FirebaseRemoteConfig
    {
        private static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>();

        public static ConfigSettings Settings { get; set; } = new ConfigSettings();

        public static void SetDefaults(IDictionary<string, object> defaults)
        {
            Defaults.Clear();
            foreach (KeyValuePair<string, object> entry in defaults)
            {
                Defaults[entry.Key] = entry.Value;
            }
        }

        /// <summary>Completes at once: there is no server, so nothing is fetched.</summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            UnityEngine.Debug.LogFormat("[Firebase Remote Config] fetch: no remote values");
            return Task.CompletedTask;
        }

        /// <summary>Nothing was fetched, so nothing is activated.</summary>
        public static bool ActivateFetched()
        {
            return false;
        }

        public static ConfigValue GetValue(string key)
        {
            if (Defaults.TryGetValue(key, out object value))
            {
                return new ConfigValue(Convert.ToString(value, CultureInfo.InvariantCulture), ValueSource.DefaultValue);
            }

            return new ConfigValue(string.Empty, ValueSource.StaticValue);
        }
    }
}
