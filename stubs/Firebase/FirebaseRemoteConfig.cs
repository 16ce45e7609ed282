// Stands in for Firebase Remote Config (Firebase.RemoteConfig): a fetch reads the values an operator set from the
// JSON file (key -> value text) that the environment variable GAME_REMOTE_CONFIG names; with no file it brings none,
// so every value comes from the defaults set by the caller.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
        private static Dictionary<string, string> _fetched = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> Activated = new Dictionary<string, string>();

        public static ConfigSettings Settings { get; set; } = new ConfigSettings();

        public static void SetDefaults(IDictionary<string, object> defaults)
        {
            Defaults.Clear();
            foreach (KeyValuePair<string, object> entry in defaults)
            {
                Defaults[entry.Key] = entry.Value;
            }
        }

        /// <summary>Completes at once with the operator's values, read from the file GAME_REMOTE_CONFIG names.</summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            string path = Environment.GetEnvironmentVariable("GAME_REMOTE_CONFIG");
            _fetched = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                foreach (var entry in Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(path)))
                {
                    _fetched[entry.Key] = entry.Value.Type == Newtonsoft.Json.Linq.JTokenType.String ? (string)entry.Value : entry.Value.ToString(Newtonsoft.Json.Formatting.None);
                }
            }
            UnityEngine.Debug.LogFormat("[Firebase Remote Config] fetch: {0} remote values", _fetched.Count);
            return Task.CompletedTask;
        }

        /// <summary>Makes the fetched values current; false when there were none.</summary>
        public static bool ActivateFetched()
        {
            foreach (KeyValuePair<string, string> entry in _fetched)
            {
                Activated[entry.Key] = entry.Value;
            }
            return _fetched.Count > 0;
        }

        public static ConfigValue GetValue(string key)
        {
            if (Activated.TryGetValue(key, out string remote))
            {
                return new ConfigValue(remote, ValueSource.RemoteValue);
            }

            if (Defaults.TryGetValue(key, out object value))
            {
                return new ConfigValue(Convert.ToString(value, CultureInfo.InvariantCulture), ValueSource.DefaultValue);
            }

            return new ConfigValue(string.Empty, ValueSource.StaticValue);
        }
    }
}
