/*
 * Turns caller-facing asset keys into paths with IAssetMap, and leaves the actual loading,
 * unloading and the choice of group keys to subclasses. A single load resolves the key and calls
 * the protected path-based LoadAsync. A group load starts one such load per key and completes one
 * Future holding a key-to-asset dictionary only after every individual load has arrived.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Tech.Flow;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Tech.Unity.AssetManagement
{
    public abstract class BaseAssetManager : IAssetManager
    {
        [NotNull]
        protected readonly IAssetMap AssetMap;

        public BaseAssetManager([NotNull] IAssetMap assetMap)
        {
            AssetMap = assetMap;
        }

        public Future<T> LoadAsync<T>(object assetKey, Scope scope)
            where T : Object
        {
            string assetPath = AssetMap.GetAssetPathFromKey(assetKey);
            return LoadAsync<T>(scope, assetPath);
        }

        public abstract Future<Dictionary<object, TAsset>> LoadGroupAsync<TGroupKey, TAsset>(Scope scope)
            where TAsset : Object;

        protected Future<Dictionary<object, TAsset>> LoadGroupAsync<TGroupKey, TAsset>(object[] assetKeys,
            Scope scope)
            where TAsset : Object
        {
            Future<Dictionary<object, TAsset>> future = new Future<Dictionary<object, TAsset>>();

            Dictionary<object, TAsset> assets = new Dictionary<object, TAsset>();
            int loadedCount = 0;

            // Loads may arrive in any order, and the group future is set when the shared counter
            // equals the key count, e.g. on the third of three arrivals. An empty key array starts
            // no loads, so no handler runs and the future is never set. A key listed twice makes
            // the second Add throw inside its Arrived handler.
            for (int i = 0; i < assetKeys.Length; i++)
            {
                object key = assetKeys[i];
                Future<TAsset> loadFuture = LoadAsync<TAsset>(key, scope);
                loadFuture.Arrived += asset =>
                {
                    assets.Add(key, asset);
                    loadedCount++;
                    if (loadedCount == assetKeys.Length)
                    {
                        future.SetValue(assets);
                    }
                };
            }

            return future;
        }

        public abstract void Unload(UnityEngine.Object asset);

        protected abstract Future<T> LoadAsync<T>(Scope scope, string assetPath)
            where T : UnityEngine.Object;
    }
}
