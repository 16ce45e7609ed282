/*
 * Groups assets under keys for one owner so they can be unloaded together. A static reference
 * count shared by every ManagedAssets instance decides when an asset actually goes back to
 * IAssetManager.Unload. Adding an asset raises its count, and Unload lowers the count of each
 * asset held, unloading only those that reach zero. An asset held by two instances therefore
 * survives until both have called Unload.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Tech.Unity.AssetManagement
{
    /// <summary>
    /// An add-only collection of assets, which will unload all of its children assets when it closes.
    /// </summary>
    public class ManagedAssets
    {
        /// <summary>
        /// Keyed by the asset object rather than the caller's key, so one asset held under
        /// different keys or in different instances shares a single count; an entry is removed when
        /// its count reaches zero.
        /// </summary>
        [NotNull] private static readonly Dictionary<UnityEngine.Object, int> AssetReferenceCount =
            new Dictionary<UnityEngine.Object, int>();

        [NotNull] private readonly IAssetManager AssetManager;

        [NotNull] private readonly Dictionary<object, UnityEngine.Object> Assets =
            new Dictionary<object, UnityEngine.Object>();

        public ManagedAssets([NotNull] IAssetManager assetManager)
        {
            AssetManager = assetManager;
        }

        [NotNull]
        public UnityEngine.Object this[[NotNull] object key]
        {
            get => Assets[key];
            // Assigning through the indexer adds, so setting a key that already exists throws
            // rather than replacing the asset.
            set => Add(key, value);
        }

        public void Add(object key, UnityEngine.Object value)
        {
            updateAssetReferenceCount(value);

            if (Assets.ContainsKey(key))
            {
                throw new InvalidOperationException("You have already added asset with key: " + key);
            }

            Assets.Add(key, value);
        }

        public void Unload()
        {
            foreach (KeyValuePair<object, UnityEngine.Object> pair in Assets)
            {
                UnityEngine.Object asset = pair.Value;
                int referenceCount = --AssetReferenceCount[asset];
                if (referenceCount <= 0)
                {
                    AssetManager.Unload(asset);
                    AssetReferenceCount.Remove(asset);
                }
            }
        }

        private void updateAssetReferenceCount([NotNull] UnityEngine.Object asset)
        {
            if (AssetReferenceCount.ContainsKey(asset))
            {
                AssetReferenceCount[asset]++;
            }
            else
            {
                AssetReferenceCount.Add(asset, 1);
            }
        }
    }
}
