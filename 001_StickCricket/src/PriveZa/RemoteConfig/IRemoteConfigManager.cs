/*
 * Wraps an IRemoteConfig. Initialise returns an IEnumerator, so it can run as a Unity coroutine,
 * and the typed getters read values by key with a fallback default.
 */
using System.Collections;

namespace PriveZa.RemoteConfig
{
    public interface IRemoteConfigManager
    {
        IEnumerator Initialise( IRemoteConfig remoteConfig );
        string GetString( string key, string defaultValue );
        bool GetBoolean( string key, bool defaultValue );
        double GetDouble( string key, double defaultValue );
        long GetLong( string key, long defaultValue );
        int GetInt( string key, int defaultValue );
    }
}
