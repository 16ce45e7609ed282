using UnityEngine;

namespace Tech.Unity
{
    public static class GameObjectUtility
    {
        /// <summary>
        /// Keeps the GameObject alive when scenes are loaded or unloaded.
        /// </summary>
        public static void SetGameObjectPersistent(GameObject gameObject)
        {
            Object.DontDestroyOnLoad(gameObject);
        }
    }
}
