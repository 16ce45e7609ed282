// Stands in for Unity assets and loading: Texture/Texture2D/Sprite/Material/AudioClip/TextAsset/ScriptableObject, Resources, AsyncOperation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int _width = 2, _height = 2;
        public virtual int width { get => _width; set => _width = value; }
        public virtual int height { get => _height; set => _height = value; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// The format and mipChain arguments are ignored.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            _width = width; _height = height;
            Engine.Register(this);
        }
        /// <summary>
        /// Unity uploads pixel changes to the GPU here; this texture holds no pixels, so Apply does
        /// nothing.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            var s = new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
            Engine.Register(s);
            return s;
        }
    }

    public class Material : Object
    {
        private Dictionary<string, object> _values = new Dictionary<string, object>();
        internal Material() { }
        public Material(Material source) { if (source != null) { foreach (var kv in source._values) _values[kv.Key] = kv.Value; name = source.name; } Engine.Register(this); }

        private T get<T>(string key, T fallback) => _values.TryGetValue(key, out object v) && v is T t ? t : fallback;
        public void SetColor(string key, Color value) => _values[key] = value;
        public void SetFloat(string key, float value) => _values[key] = value;
        public float GetFloat(string key) => get(key, 0f);
        public void SetInt(string key, int value) => _values[key] = value;
        public void SetVector(string key, Vector4 value) => _values[key] = value;
        public void SetTexture(string key, Texture value) => _values[key] = value;
        internal override void OnShallowCopied() => _values = new Dictionary<string, object>(_values);
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object { }

    public class TextAsset : Object
    {
        private readonly string _text;
        internal TextAsset() { _text = ""; }
        internal TextAsset(byte[] bytes) { _text = System.Text.Encoding.UTF8.GetString(bytes); }
        public string text => _text;
    }

    public class ScriptableObject : Object
    {
        internal static ScriptableObject CreateInstance(Type type, string name)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = name;
            Engine.Register(so);
            BlankWorld.Fill(so);
            Inspector.Apply(so);
            Engine.Invoke(so, "Awake", null);
            Engine.Invoke(so, "OnEnable", null);
            return so;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private Action _finish;
        public bool isDone { get; private set; }
        /// <summary>
        /// Unity reports real loading progress; here it stays 0.5 until the engine ticks the
        /// operation, which finishes it in one step.
        /// </summary>
        public float progress => isDone ? 1f : 0.5f;
        public event Action<AsyncOperation> completed;

        internal AsyncOperation(Action finish) { _finish = finish; Engine.PendingOperations.Add(this); }

        internal void Tick()
        {
            if (isDone) return;
            isDone = true;
            Engine.PendingOperations.Remove(this);
            _finish?.Invoke();
            completed?.Invoke(this);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) : base(null) { this.asset = asset; }
        public Object asset { get; }
    }

    public static class Resources
    {
        private static string _root;
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        /// <summary>001_StickCricket/Resources, found from GAME_ROOT or by walking up from the app, current and source folders.</summary>
        internal static string Root => Path.Combine(GameRoot, "001_StickCricket", "Resources");
        internal static string GameRoot => _root ??= findRoot();

        private static string findRoot()
        {
            string env = Environment.GetEnvironmentVariable("GAME_ROOT");
            if (!string.IsNullOrEmpty(env)) return Path.GetFullPath(env);
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), Path.GetDirectoryName(sourceFile()) })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "001_StickCricket"))) return d.FullName;
            return Directory.GetCurrentDirectory();
        }

        /// <summary>This file's build-time path: finds the root when the build output lives outside the tree.</summary>
        private static string sourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = "") => path;

        internal static void Reset() { _loaded.Clear(); Inspector.Reset(); }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Unity returns null for a path with no asset. Here only text assets come back null when
        /// no file matches; every other type gets a blank placeholder named after the path, cached
        /// per type and path.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (_loaded.TryGetValue(key, out Object found) && !Object.IsNull(found)) return found;
            Object asset = type == typeof(TextAsset) || type == typeof(Object) && findFile(path) != null ? loadText(path) : blank(path, type);
            if (asset != null) _loaded[key] = asset;
            return asset;
        }

        private static string findFile(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
        }

        private static TextAsset loadText(string path)
        {
            string file = findFile(path);
            if (file == null) return null;
            var asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            Engine.Register(asset);
            return asset;
        }

        private static Object blank(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(Object)) type = typeof(GameObject);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return BlankWorld.MakeBlank(type, name, null);
            return BlankWorld.BlankAsset(type, name);
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest(Load<T>(path));
        /// <summary>
        /// Unity frees the asset's memory; this does nothing.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
    }
}
