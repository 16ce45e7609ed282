/*
 * A concrete ScreenPhysical whose prefab key or existing GameObject comes from the caller, so a
 * scope can get a screen physical without writing a subclass. Constructors without a Transform use
 * DefaultParent. The prefab-key constructors store the key for PrefabKey; the GameObject
 * constructors leave PrefabKey null and hand the object to the base class.
 */
using StickCricket.View.Core;
using UnityEngine;
using Tech.Unity;

namespace StickCricket.View.Flow
{
    public class GenericScreenPhysical : ScreenPhysical
    {
        private readonly object PrefabKey_;
        private const string DefaultGenericScreenPhysicalName = "Generic Screen Physical";
        /// <summary>
        /// Reads DefaultParent at construction time, so GameGlobals.ScreenCanvas must already
        /// exist.
        /// </summary>
        public GenericScreenPhysical(Scope scope, object prefabKey, string name = DefaultGenericScreenPhysicalName) : this(scope, prefabKey, DefaultParent, name) { }

        public GenericScreenPhysical(Scope scope, object prefabKey, Transform defaultTransform, string name = DefaultGenericScreenPhysicalName) : base(scope, defaultTransform, name)
        {
            PrefabKey_ = prefabKey;
        }

        public GenericScreenPhysical(Scope scope, GameObject gameObject, bool preserverGameObjectOnDelete = false, string name = DefaultGenericScreenPhysicalName)
            : this(scope, gameObject, DefaultParent, preserverGameObjectOnDelete, name) { }
        /// <summary>
        /// PrefabKey_ is never assigned on this path, so PrefabKey returns null and the given
        /// GameObject is used instead.
        /// </summary>
        public GenericScreenPhysical(Scope scope, GameObject gameObject, Transform defaultTransform, bool preserverGameObjectOnDelete = false, string name = DefaultGenericScreenPhysicalName)
            : base(scope, gameObject, defaultTransform, preserverGameObjectOnDelete, name) { }

        protected override object PrefabKey
        {
            get { return PrefabKey_; }
        }
    }
}
