/*
 * Wraps Firebase Remote Config for setting defaults, fetching remote values with a frame-polled
 * timeout and reading typed values. FetchRemoteValuesAsync starts the Firebase fetch and a
 * coroutine that checks the task every frame. When the task ends or five seconds pass,
 * handleFetchResult activates the fetched values on success, resolves the returned Future with the
 * outcome and logs an analytics event. GetValue returns a remote value only when Firebase reports
 * it as the source, and otherwise hands back the caller's default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Core;
using PriveZa.RemoteConfig;
using Firebase.RemoteConfig;
using Tech.Flow;
using System.Threading.Tasks;
using Tech.General;
using UnityEngine;

namespace StickCricket.View.RemoteConfig
{
    public class FirebaseRemoteConfigHandler : IRemoteConfig
    {
        /// <summary>
        /// Passed to FetchAsync as its cache expiration.
        /// </summary>
        private const float AttemptFetchInSeconds = 1f;
        /// <summary>
        /// Budget for the polling coroutine, counted down by frame time rather than wall-clock
        /// time: about 300 frames at 60 fps.
        /// </summary>
        private const float FirebaseTimeoutInSeconds = 5f;
        
        private enum FetchResult
        {
            Completed,
            Canceled,
            Faulted,
            Failed,
            TimeOut
        }

        public FirebaseRemoteConfigHandler()
        {
            FirebaseRemoteConfig.Settings = new ConfigSettings
            {
                IsDeveloperMode = !BuildInfo.IsSubmissionBuild
            };
            
            Log.Info("FirebaseRemoteConfigHandler => Set Developer Mode: " + FirebaseRemoteConfig.Settings.IsDeveloperMode);
        }

        public void SetDefaults(Dictionary<string, object> defaults)
        {
            FirebaseRemoteConfig.SetDefaults(defaults);
        }

        public Future<bool> FetchRemoteValuesAsync()
        {
            var futureResult = new Future<bool>();
            Task fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.FromSeconds(AttemptFetchInSeconds));

            // The Future is returned at once and resolved later by the coroutine, so callers must
            // wait on it rather than read it immediately.
            new Tech.Flow.Coroutine(() => waitforFetchRemoteValuesToComplete(fetchTask, futureResult)); 
            return futureResult;
        }

        private IEnumerator waitforFetchRemoteValuesToComplete(Task fetchTask, Future<bool> futureResult)
        {
            bool hasFetchOperationEnded = false;
            float timeout = FirebaseTimeoutInSeconds;
            do
            {
                // The |= keeps the flag set once any end state is seen. The check runs before the
                // countdown, so a task that ends in the same frame the budget reaches zero is
                // still reported as TimeOut.
                hasFetchOperationEnded |= fetchTask.IsCanceled | fetchTask.IsCompleted | fetchTask.IsFaulted;
                timeout -= Time.deltaTime;
                yield return null;

            } while (!hasFetchOperationEnded && timeout > 0);

            // A positive timeout here means the loop ended because the task ended, so only then is
            // the task's own state inspected.
            FetchResult result = timeout > 0 ? getFetchResult(fetchTask) : FetchResult.TimeOut;

            handleFetchResult(result, futureResult);
        }

        public T GetValue<T>(string key, object defaultValue)
        {
            var configValue = FirebaseRemoteConfig.GetValue(key);
            
            Log.Info("Config Value Source: " + configValue.Source + ", for key: " + key + " and default value: " + defaultValue);

            // Any source other than RemoteValue, including Firebase's own defaults from
            // SetDefaults, falls back to the defaultValue argument.
            if (configValue.Source == ValueSource.RemoteValue)
            {
                return getValue<T>(configValue);
            }

            // The unboxing cast needs defaultValue boxed as exactly T: GetValue<long>(key, 5)
            // throws InvalidCastException because 5 is boxed as int.
            return (T) defaultValue;
        }

        private T getValue<T>(ConfigValue configValue)
        {
            var type = typeof(T);

            // The double cast through object lets a concrete value pass as the generic T. Only
            // string, bool, double and long are supported, so a request for int reaches the throw.
            if (type == typeof(string)) return (T) (object) configValue.StringValue;
            if (type == typeof(bool)) return (T) (object) configValue.BooleanValue;
            if (type == typeof(double)) return (T) (object) configValue.DoubleValue;
            if (type == typeof(long)) return (T) (object) configValue.LongValue;
            
            throw new ArgumentException("Unsupported type requested: " + type);
        }

        private void handleFetchResult(FetchResult result, Future<bool> futureResult)
        {
            bool isSuccess = result == FetchResult.Completed;
            
            if (isSuccess)
            {
                Log.Info("Firebase Remote Config fetch finished syncing successfully.");
                // Fetched values reach GetValue only after activation, and activation happens only
                // on a completed fetch.
                FirebaseRemoteConfig.ActivateFetched();
            }
            else
            {
                Log.Warning("Firebase Remote Config fetch failed to finish with result: " + result);
            }
            
            futureResult.SetValue(isSuccess);
            
            var resultForAnalytics = getResultForAnalytics(result);
            
            // Every outcome, timeout included, sends one FirebaseInit event whose result is the
            // lowercase name from getResultForAnalytics.
            Globals.Analytics.LogEventWithParameters("FirebaseInit", new Dictionary<string, object>
            {
                {"result", resultForAnalytics}
            });
        }

        private FetchResult getFetchResult(Task fetchTask)
        {
            FetchResult result;

            // Canceled and Faulted are checked before Completed because a cancelled or faulted
            // Task also reports IsCompleted.
            if (fetchTask.IsCanceled) result = FetchResult.Canceled;
            else if (fetchTask.IsFaulted) result = FetchResult.Faulted;
            else if (fetchTask.IsCompleted) result = FetchResult.Completed;
            else result = FetchResult.Failed;
            
            return result;
        }

        private string getResultForAnalytics(FetchResult result)
        {
            switch (result)
            {
                case FetchResult.Canceled: return "canceled";
                case FetchResult.Completed: return "completed";
                case FetchResult.Faulted: return "faulted";
                case FetchResult.Failed: return "failed";
                case FetchResult.TimeOut: return "timeout";
                // Fallback for any FetchResult value without a case of its own.
                default: return result.ToString();
            }
        }
    }
}
