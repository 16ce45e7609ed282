/*
 * Lets a Physical use a prefab key chosen by the caller. The key is stored at construction and
 * returned unchanged by the PrefabKey override, while scope, asset manager and name go to the
 * base.
 */
using Tech.Unity.AssetManagement;
using UnityEngine;

namespace Tech.Unity
{
    public class GenericPhysical : Physical
    {
        private readonly object PrefabKey_;

        public GenericPhysical(Scope scope, object prefabKey, IAssetManager assetManager,
            string name = "Generic Physical")
            : base(scope, assetManager, name)
        {
            PrefabKey_ = prefabKey;
        }

        protected override object PrefabKey
        {
            get { return PrefabKey_; }
        }
    }
}
