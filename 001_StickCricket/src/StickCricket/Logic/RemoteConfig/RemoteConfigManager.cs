/*
 * Wraps an IRemoteConfig source. Initialise is a coroutine, meant to run once, that creates the
 * config-data objects, waits for the remote fetch, records whether it succeeded and raises
 * RemoteConfigFetchCompleted with that result. Each Get method returns the remote value only after
 * a successful fetch and otherwise the caller's default. Reads made before the fetch ends, or
 * after a failed fetch, therefore fall back to defaults.
 */
using System;
using System.Collections;

using PriveZa.RemoteConfig;

namespace StickCricket.Logic.RemoteConfig
{
	public class RemoteConfigManager : IRemoteConfigManager
	{
		protected IRemoteConfig _remoteConfig;

		public   ConstantsRemoteConfigData				ConstantsData { get; private set;}
		public   RateGamePromptConfigData				RatePromptData { get;private set; } 
		
		/// <summary>
		/// Static, so subscribers need no instance; it is raised once per Initialise with the fetch
		/// result.
		/// </summary>
		public static event Action<bool> RemoteConfigFetchCompleted;
		
		private bool _canUseRemoteConfigData;
		private bool _hasInitialised;
		
		public IEnumerator Initialise(IRemoteConfig remoteConfig)
		{
			if (_hasInitialised)
			{
				throw new InvalidOperationException("Attempting to Initialise RemoteConfigManager when it has already been initialised");
			}
            
			_remoteConfig = remoteConfig;
			
			// The config objects exist before the fetch starts, so their getters can be read while
			// it is pending and return defaults.
			setupConfigData();
			
			Tech.Flow.Future<bool> futureResult = _remoteConfig.FetchRemoteValuesAsync();
			
			// Yielding the future suspends the coroutine until the fetch finishes; its Value then
			// decides whether remote values are used.
			yield return futureResult;
			
			_canUseRemoteConfigData = futureResult.Value;
			
			// The null check skips the raise when nobody is subscribed.
			if (RemoteConfigFetchCompleted != null) 
				RemoteConfigFetchCompleted(_canUseRemoteConfigData);
			
			_hasInitialised = true;
		}

		private void setupConfigData()
		{
			ConstantsData		= new ConstantsRemoteConfigData();
			RatePromptData = new RateGamePromptConfigData();
		}

		public string GetString(string key, string defaultValue = "")
		{
			if (_canUseRemoteConfigData)
			{
				return _remoteConfig.GetValue<string>(key, defaultValue);
			}
			
			return defaultValue;
		}

		public bool GetBoolean(string key, bool defaultValue = false)
		{
			if (_canUseRemoteConfigData)
			{
				return _remoteConfig.GetValue<bool>(key, defaultValue);
			}
			
			return defaultValue;
		}

		public double GetDouble(string key, double defaultValue = 0.0)
		{
			if (_canUseRemoteConfigData)
			{
				return _remoteConfig.GetValue<double>(key, defaultValue);
			}
			
			return defaultValue;
		}

		public long GetLong(string key, long defaultValue = 0)
		{
			if (_canUseRemoteConfigData)
			{
				return _remoteConfig.GetValue<long>(key, defaultValue);
			}
			
			return defaultValue;
		}

        public int GetInt(string key, int defaultValue = 0)
        {
            if (_canUseRemoteConfigData)
            {
                // Integers are read as long and narrowed to int with an explicit cast; the default
                // is widened to long for the call.
                return (int)_remoteConfig.GetValue<long>(key, (long)defaultValue);
            }

            return defaultValue;
        }
    }
}
