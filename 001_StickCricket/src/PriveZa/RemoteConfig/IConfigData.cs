using System.Collections.Generic;

namespace PriveZa.RemoteConfig
{
    /// <summary>
    /// A group of remote config values, with the defaults used when nothing remote arrives.
    /// </summary>
    public interface IConfigData
    {
        Dictionary<string, object> GetDefaults();
    }
}
