using System.Collections;
using System.Collections.Generic;
using Tech.Flow;
using Tech.Unity.AssetManagement;
using UnityEngine;
using Coroutine = Tech.Flow.Coroutine;

namespace Tech.Unity
{
    /// <summary>
    /// Owns a group of physicals and GameObjects and loads their assets through its asset manager.
    /// Loading runs LoadAllContent: CreatePhysicals, then each physical not yet loaded, then
    /// PostLoad. Deleting the scope deletes its physicals and destroys its GameObjects.
    /// </summary>
    public abstract class Scope : Service
    {
        #region Properties

        public IAssetManager AssetManager { get; private set; }

        /// <summary>
        /// When true the constructor starts Load; otherwise the owner calls Load or LoadAllContent.
        /// </summary>
        public virtual bool LoadImmediately
        {
            get { return true; }
        }

        /// <summary>
        /// The coroutine started by Load; yield it to wait for loading. Null until Load is called.
        /// </summary>
        public Coroutine Loading { get; private set; }

        public GameObject RootGameObject { get; protected set; }

        #endregion

        #region Constructors

        protected Scope(IAssetManager assetManager, string name)
            : base(name)
        {
            AssetManager = assetManager;
            Deleted += t => destroyGameObjects();

            if (LoadImmediately)
            {
                Load();
            }
        }

        #endregion

        #region Loading

        public Coroutine Load()
        {
            Loading = NewCoroutine(LoadAllContent, true, Name + " Loading");
            return Loading;
        }

        protected virtual IEnumerator LoadAllContent()
        {
            CreatePhysicals();

            // The physicals load side by side; PostLoad waits for all of them.
            Barrier barrier = NewBarrier("Physicals Loading");
            foreach (Physical physical in GetPhysicals())
            {
                if (physical.State == Physical.PhysicalState.NotLoaded)
                {
                    Coroutine physicalLoading = NewCoroutine(physical.LoadAsync, true, physical.Name + " Loading");
                    if (!physicalLoading.IsDeleted)
                    {
                        barrier.AddBlocker(physicalLoading);
                    }
                }
            }

            if (barrier.IsBlocked)
            {
                yield return barrier;
            }
            else
            {
                barrier.Delete();
            }

            PostLoad();
        }

        protected virtual void CreatePhysicals()
        {
        }

        protected virtual void PostLoad()
        {
        }

        #endregion

        #region Physicals and GameObjects

        /// <summary>
        /// Makes the physical a dependant of this scope and loads it with the scope. A physical
        /// already added is left as it is.
        /// </summary>
        public void AddPhyscial(Physical physical)
        {
            if (_physicals.Contains(physical))
            {
                return;
            }

            _physicals.Add(physical);
            AddDependant(physical);
            physical.Deleted += t => _physicals.Remove(physical);
        }

        public IEnumerable<Physical> GetPhysicals()
        {
            return new List<Physical>(_physicals);
        }

        public IEnumerable<GameObject> GetGameObjects()
        {
            return new List<GameObject>(_gameObjects);
        }

        /// <summary>
        /// Creates an empty GameObject that this scope destroys when it is deleted.
        /// </summary>
        public GameObject NewGameObject(string name)
        {
            GameObject gameObject = new GameObject(name);
            _gameObjects.Add(gameObject);
            return gameObject;
        }

        #endregion

        #region Data

        private readonly List<Physical> _physicals = new List<Physical>();
        private readonly List<GameObject> _gameObjects = new List<GameObject>();

        private void destroyGameObjects()
        {
            foreach (GameObject gameObject in _gameObjects)
            {
                Object.Destroy(gameObject);
            }

            _gameObjects.Clear();
        }

        #endregion
    }
}
