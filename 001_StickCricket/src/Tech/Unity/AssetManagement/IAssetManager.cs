/*
 * Loads Unity assets, either one by key or a group keyed by a type parameter, both tied to a
 * Scope, and unloads a given asset.
 */
using Tech.Flow;
using System.Collections.Generic;

namespace Tech.Unity.AssetManagement
{
    public interface IAssetManager
    {
        Future<T> LoadAsync<T>( object assetKey , Scope scope ) where T : UnityEngine.Object;
        /// <summary>
        /// The group result maps each object key to its loaded asset.
        /// </summary>
        Future<Dictionary<object , TAsset>> LoadGroupAsync<TGroupKey,TAsset>( Scope scope ) where TAsset : UnityEngine.Object;
        void Unload( UnityEngine.Object asset );
    }
}
