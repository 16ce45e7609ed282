using System;
using UnityEngine;

namespace Tech.Unity
{
    /// <summary>
    /// Forwards Unity's late update and application pause messages as events, for objects that
    /// are not MonoBehaviours. Lives on its own persistent GameObject.
    /// </summary>
    public class UnityMessageProxy : MonoBehaviour
    {
        public event Action LateUpdated;

        /// <summary>
        /// True when the application is paused, false when it resumes.
        /// </summary>
        public event Action<bool> OnPause;

        public static UnityMessageProxy Create()
        {
            GameObject gameObject = new GameObject("UnityMessageProxy");
            GameObjectUtility.SetGameObjectPersistent(gameObject);
            return gameObject.AddComponent<UnityMessageProxy>();
        }

        public void Delete()
        {
            Destroy(gameObject);
        }

        private void LateUpdate()
        {
            LateUpdated?.Invoke();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            OnPause?.Invoke(pauseStatus);
        }
    }
}
