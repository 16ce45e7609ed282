using System;
using System.Collections;
using Tech.Flow;
using Tech.Unity.AssetManagement;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Tech.Unity
{
    /// <summary>
    /// A GameObject in the world, owned by a scope. It either wraps a given GameObject or loads the
    /// prefab named by PrefabKey (an asset key, or a GameObject used as the prefab itself) and
    /// instantiates it. Deleting it destroys its GameObject unless that is preserved.
    /// </summary>
    public abstract class Physical : Service
    {
        public enum PhysicalState
        {
            NotLoaded,
            Loading,
            Loaded,
            Instantiated
        }

        #region Events

        public event Action Loaded;
        public event Action Instantiated;

        #endregion

        #region Properties

        public Scope Scope { get; private set; }
        public IAssetManager AssetManager { get; private set; }
        public GameObject GameObject { get; private set; }
        public PhysicalState State { get; private set; }

        /// <summary>
        /// Added on instantiation when ListenForCollisions is true; null otherwise.
        /// </summary>
        public CollisionListener CollisionListener { get; private set; }

        protected virtual object PrefabKey
        {
            get { return null; }
        }

        protected virtual bool ListenForCollisions
        {
            get { return false; }
        }

        #endregion

        #region Constructors

        protected Physical(Scope scope, IAssetManager assetManager, string name)
            : base(name)
        {
            Scope = scope;
            AssetManager = assetManager;
            Deleted += destroyGameObject;
            scope.AddPhyscial(this);
        }

        protected Physical(Scope scope, GameObject gameObject, IAssetManager assetManager, bool preserveGameObjectOnDelete, string name)
            : this(scope, assetManager, name)
        {
            GameObject = gameObject;
            _preserveGameObjectOnDelete = preserveGameObjectOnDelete;
        }

        #endregion

        #region Loading and instantiation

        public virtual IEnumerator LoadAsync()
        {
            State = PhysicalState.Loading;

            object prefabKey = PrefabKey;
            if (prefabKey is GameObject)
            {
                _prefab = (GameObject)prefabKey;
            }
            else if (prefabKey != null)
            {
                Future<GameObject> futurePrefab = AssetManager.LoadAsync<GameObject>(prefabKey, Scope);
                yield return futurePrefab;
                _prefab = futurePrefab.Value;
            }

            State = PhysicalState.Loaded;
            Loaded?.Invoke();
        }

        /// <summary>
        /// Copies the loaded prefab under GetDefaultParent; a wrapped GameObject is used as it is, and
        /// a physical with neither has no GameObject.
        /// </summary>
        public void Instantiate()
        {
            if (GameObject == null && _prefab != null)
            {
                GameObject = Object.Instantiate(_prefab, GetDefaultParent());
            }

            State = PhysicalState.Instantiated;
            if (ListenForCollisions)
            {
                CollisionListener = GameObject.AddComponent<CollisionListener>();
            }

            PostInstantiate();
            Instantiated?.Invoke();
        }

        /// <summary>
        /// A copy of this physical, owned by the same scope, with its own instance of the prefab
        /// (or of the wrapped GameObject).
        /// </summary>
        public T CloneInstantiate<T>() where T : Physical
        {
            T clone = (T)MemberwiseClone();
            clone.InitialiseClone();
            clone.Loaded = null;
            clone.Instantiated = null;
            clone._prefab = _prefab != null ? _prefab : GameObject;
            clone.GameObject = null;
            clone.CollisionListener = null;
            clone._preserveGameObjectOnDelete = false;
            clone.Deleted += clone.destroyGameObject;
            Scope.AddDependant(clone);

            clone.Instantiate();
            return clone;
        }

        protected virtual void PostInstantiate()
        {
        }

        /// <summary>
        /// The scope's root GameObject, when it has one.
        /// </summary>
        protected virtual Transform GetDefaultParent()
        {
            return Scope.RootGameObject != null ? Scope.RootGameObject.transform : null;
        }

        #endregion

        #region GameObject

        public void SetActive(bool active)
        {
            if (GameObject != null)
            {
                GameObject.SetActive(active);
            }
        }

        public void SetParent(GameObject parent, bool worldPositionStays = true)
        {
            SetParent(parent.transform, worldPositionStays);
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            GameObject.transform.SetParent(parent, worldPositionStays);
        }

        #endregion

        #region Data

        private GameObject _prefab;
        private bool _preserveGameObjectOnDelete;

        private void destroyGameObject(Transient transient)
        {
            if (GameObject != null && !_preserveGameObjectOnDelete)
            {
                Object.Destroy(GameObject);
            }
        }

        #endregion
    }
}
