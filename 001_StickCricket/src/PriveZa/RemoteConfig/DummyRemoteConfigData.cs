/*
 * Supplies remote config defaults as a dictionary holding one key, test, mapped to a fixed default
 * string. Each call builds a new dictionary, so callers may change the one they get.
 */
namespace PriveZa.RemoteConfig
{
    using System.Collections.Generic;

    internal class DummyRemoteConfigData : IConfigData
    {
        private const string _test = "test";

        public DummyRemoteConfigData()
        {
        }

        public Dictionary<string, object> GetDefaults()
        {
            Dictionary<string, object> remoteConfigValues = new Dictionary<string, object>
            {
                { _test, "This Is The Default Value" }
            };
            return remoteConfigValues;
        }
    }
}
