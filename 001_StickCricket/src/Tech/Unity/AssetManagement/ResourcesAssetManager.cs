/*
 * Loads assets with Unity's Resources.LoadAsync, which takes paths under a Resources folder
 * without a file extension, so every mapped path has its extension stripped first. A group is
 * every value of the enum TGroupKey, loaded through the base class's per-key group loading.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tech.Flow;
using Tech.General;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Tech.Unity.AssetManagement
{
    public class ResourcesAssetManager : BaseAssetManager
    {
        public ResourcesAssetManager(IAssetMap assetMap) : base(assetMap)
        {
        }

        public override Future<Dictionary<object, TAsset>> LoadGroupAsync<TGroupKey, TAsset>(
            Scope scope)
        {
            // TGroupKey must be an enum type, otherwise Enum.GetValues throws; the boxed enum
            // values become the keys passed to IAssetMap.
            IEnumerable<object> values = System.Enum.GetValues(typeof(TGroupKey)).Cast<object>();
            return LoadGroupAsync<TGroupKey, TAsset>(values.ToArray(), scope);
        }

        public override void Unload(Object asset)
        {
            Resources.UnloadAsset(asset);
        }

        protected override Future<T> LoadAsync<T>(Scope scope, string assetPath)
        {
            Future<T> future = new Future<T>();

            assetPath = trimExtensionFromAssetPath(assetPath);

            Log.Info("Load Asset at path: " + assetPath);
            ResourceRequest loadRequest = Resources.LoadAsync<T>(assetPath);
            // If nothing exists at the path, loadRequest.asset is null and the future receives
            // null.
            loadRequest.completed += ao => { future.SetValue((T) loadRequest.asset); };

            return future;
        }

        private string trimExtensionFromAssetPath(string assetPath)
        {
            string extension = Path.GetExtension(assetPath);
            if (!string.IsNullOrEmpty(extension))
            {
                // For example, "UI/Bat.prefab" has the extension ".prefab", which is removed to
                // give "UI/Bat"; a path with no extension is returned unchanged.
                assetPath = assetPath.Remove(assetPath.Length - extension.Length, extension.Length);
            }

            return assetPath;
        }
    }
}
