/*
 * Remote config source: set defaults, fetch asynchronously through a Future of bool, then read
 * typed values by key.
 */
using System.Collections.Generic;
using Tech.Flow;

namespace PriveZa.RemoteConfig
{
    public interface IRemoteConfig
    {
        void SetDefaults( Dictionary<string, object> defaults );
        Future<bool> FetchRemoteValuesAsync();
        T GetValue<T>( string key, object defaultValue );
    }
}
