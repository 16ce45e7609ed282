// Stands in for UnityEngine's player services: Application (from ProjectSettings.json), Screen, SystemInfo, Time, Input, Debug, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        private static JObject _settings;
        private static string _persistentDataPath;

        /// <summary>001_StickCricket/ProjectSettings.json (the player settings the project ships).</summary>
        private static JObject settings => _settings ??= load();
        private static JObject load()
        {
            string path = Path.Combine(Resources.GameRoot, "001_StickCricket", "ProjectSettings.json");
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }
        private static string setting(string key, string fallback) => settings.Value<string>(key) ?? fallback;

        public static string version => setting("version", "1.0.0");
        public static bool isEditor => settings.Value<bool?>("isEditor") ?? false;
        /// <summary>
        /// Unlike Unity, which reports the platform actually running, this comes from the settings'
        /// "platform" name, and is Android when that is absent or names no RuntimePlatform member.
        /// </summary>
        public static RuntimePlatform platform => Enum.TryParse(setting("platform", "Android"), out RuntimePlatform p) ? p : RuntimePlatform.Android;

        /// <summary>GAME_PERSISTENT_DATA_PATH, else the settings' path (relative to the game root); made on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath != null) return _persistentDataPath;
                string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                string path = !string.IsNullOrEmpty(env) ? env : Path.Combine(Resources.GameRoot, setting("persistentDataPath", "Saves"));
                Directory.CreateDirectory(path);
                return _persistentDataPath = Path.GetFullPath(path);
            }
            internal set => _persistentDataPath = value;
        }

        /// <summary>
        /// Unity's Quit ends the player; here it only sets a flag on Engine and returns.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// Unity opens the URL in the system browser; here the URL is only logged.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        internal static void Reset() { _settings = null; _persistentDataPath = null; }
        internal static void Override(string key, object value) { settings[key] = value == null ? null : JToken.FromObject(value is Enum ? value.ToString() : value); _persistentDataPath = null; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static float dpi => 420f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// Unlike Unity, the fullscreen argument is ignored and the size changes at once.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Unlike a device's real values, these are fixed. The exceptions are processorCount and
        /// the non-Android operating system, which come from the host.
        /// </summary>
        public static string deviceModel => "Stand-in device";
        public static string operatingSystem => Application.platform == RuntimePlatform.Android ? "Android OS 10 / API-29" : Environment.OSVersion.ToString();
        public static int processorCount => Environment.ProcessorCount;
        public static int processorFrequency => 2000;
        public static int systemMemorySize => 4096;
        public static int graphicsMemorySize => 1024;
        public static int graphicsShaderLevel => 50;
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        /// <summary>
        /// There is no time scale here, so deltaTime always equals unscaledDeltaTime.
        /// </summary>
        internal static void BeginFrame(float dt)
        {
            deltaTime = unscaledDeltaTime = dt;
            time += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = 0f;
            frameCount = 0;
        }
    }

    /// <summary>Answers what the host fed for the current frame (Engine.Tap / Engine.PressKey).</summary>
    public static class Input
    {
        private static readonly List<Vector2> _queuedTaps = new List<Vector2>();
        private static readonly List<KeyCode> _queuedKeys = new List<KeyCode>();
        private static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        internal static void QueueTap(Vector2 p) => _queuedTaps.Add(p);
        internal static void QueueKey(KeyCode k) => _queuedKeys.Add(k);

        /// <summary>Queued keys, and the first queued tap (Mouse0 at its position), go down for this frame.</summary>
        internal static void BeginFrame()
        {
            _down.Clear();
            _down.UnionWith(_queuedKeys);
            _queuedKeys.Clear();
            if (_queuedTaps.Count == 0) return;
            mousePosition = _queuedTaps[0];
            _queuedTaps.RemoveAt(0);
            _down.Add(KeyCode.Mouse0);
        }

        internal static void Reset()
        {
            _queuedTaps.Clear(); _queuedKeys.Clear(); _down.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        private static void write(string level, object message)
        {
            if (!Engine.MuteLogs) Console.WriteLine(level == null ? $"{message}" : $"[{level}] {message}");
        }
        public static void Log(object message) => write(null, message);
        public static void LogWarning(object message) => write("Warning", message);
        public static void LogError(object message) => write("Error", message);
        public static void LogFormat(string format, params object[] args) => write(null, string.Format(format, args));
        public static void LogException(Exception exception) => write("Exception", exception);
    }

    /// <summary>Kept in PlayerPrefs.json under persistentDataPath; written on every change.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;
        private static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, object> values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var p in JObject.Parse(File.ReadAllText(file)).Properties())
                        _values[p.Name] = p.Value.Type == JTokenType.Integer ? p.Value.Value<int>() : (object)p.Value.Value<string>();
                return _values;
            }
        }

        private static T get<T>(string key, T fallback) => values.TryGetValue(key, out object v) && v is T t ? t : fallback;
        private static void set(string key, object value) { values[key] = value; File.WriteAllText(file, JsonConvert.SerializeObject(_values, Formatting.Indented)); }

        public static int GetInt(string key, int defaultValue) => get(key, defaultValue);
        public static string GetString(string key, string defaultValue) => get(key, defaultValue);
        public static void SetInt(string key, int value) => set(key, value);

        internal static void Reset() => _values = null;
    }
}
