// Stands in for UnityEngine.SceneManagement: empty named scenes that load/unload after a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int _handle;
        public string name => SceneManager.NameOf(_handle);
        public bool isLoaded => SceneManager.IsLoaded(_handle);
        public GameObject[] GetRootGameObjects() { int h = _handle; return Engine.LiveObjects.OfType<GameObject>().Where(g => g.transform._parent == null && !g._template && g._scene == h).ToArray(); }
        public static bool operator ==(Scene a, Scene b) => a._handle == b._handle;
        public static bool operator !=(Scene a, Scene b) => a._handle != b._handle;
        public bool Equals(Scene other) => _handle == other._handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => _handle;
    }

    public static class SceneManager
    {
        private static readonly Dictionary<int, string> _names = new Dictionary<int, string>();
        private static readonly HashSet<int> _loaded = new HashSet<int>();
        private static int _next, _active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static SceneManager() => Reset();

        internal static void Reset()
        {
            _names.Clear(); _loaded.Clear();
            _names[Engine.DontDestroyScene] = "DontDestroyOnLoad";
            _loaded.Add(Engine.DontDestroyScene);
            _next = 0;
            _active = create("Main");
            _loaded.Add(_active);
        }

        private static int create(string name) { int h = ++_next; _names[h] = name; return h; }
        internal static int ActiveHandle => _active;
        internal static string NameOf(int h) => _names.TryGetValue(h, out string n) ? n : null;
        internal static bool IsLoaded(int h) => _loaded.Contains(h);
        internal static Scene ByHandle(int h) => new Scene { _handle = h };

        public static Scene GetActiveScene() => ByHandle(_active);
        public static Scene GetSceneByName(string name) => ByHandle(_loaded.FirstOrDefault(h => h != Engine.DontDestroyScene && _names[h] == name));
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            _active = scene._handle;
            return true;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // Any name makes a new empty scene here; Unity logs an error and returns null for a
            // scene absent from the build settings.
            int h = create(sceneName);
            return new AsyncOperation(() => finishLoad(h, mode));
        }

        private static void finishLoad(int h, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (int old in _loaded.Where(x => x != Engine.DontDestroyScene).ToList()) unload(old);
            _loaded.Add(h);
            if (mode == LoadSceneMode.Single) _active = h;
            sceneLoaded?.Invoke(ByHandle(h), mode);
        }

        /// <summary>
        /// The last loaded scene is unloaded too, leaving handle 0 active; Unity refuses to unload
        /// the last loaded scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene) => new AsyncOperation(() => unload(scene._handle));
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        private static void unload(int h)
        {
            if (!_loaded.Remove(h)) return;
            foreach (var go in ByHandle(h).GetRootGameObjects()) Object.DestroyImmediate(go);
            if (_active == h) _active = _loaded.Where(x => x != Engine.DontDestroyScene).DefaultIfEmpty(0).First();
        }
    }
}
