// Stands in for UnityEngine's small types: attributes, KeyCode, AnimationCurve/Keyframe, Gradient, LayerMask, Graphics, Gizmos, Android bridge, JsonUtility, WWW, ImageConversion.
using System;
using System.Collections;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public readonly float height; public SpaceAttribute() { height = 8f; } public SpaceAttribute(float height) { this.height = height; } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    public enum WeightedMode { None = 0, In = 1, Out = 2, Both = 3 }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public float inWeight { get; set; }
        public float outWeight { get; set; }
        public WeightedMode weightedMode { get; set; }
        public Keyframe(float time, float value, float inTangent, float outTangent, float inWeight, float outWeight)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
            this.inWeight = inWeight; this.outWeight = outWeight; weightedMode = WeightedMode.None;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] _keys;
        public AnimationCurve(params Keyframe[] keys) { _keys = (keys ?? new Keyframe[0]).OrderBy(k => k.time).ToArray(); }
        public AnimationCurve() : this(new Keyframe[0]) { }
        public Keyframe[] keys { get => (Keyframe[])_keys.Clone(); set => _keys = value.OrderBy(k => k.time).ToArray(); }
        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

        /// <summary>Cubic Hermite between keys (non-weighted tangents); wrap modes outside the key range.</summary>
        public float Evaluate(float t)
        {
            if (_keys.Length == 0) return 0f;
            if (_keys.Length == 1) return _keys[0].value;
            float start = _keys[0].time, end = _keys[_keys.Length - 1].time, len = end - start;
            if (t < start || t > end)
            {
                WrapMode mode = t < start ? preWrapMode : postWrapMode;
                if (mode == WrapMode.Loop && len > 0) t = start + Mathf.Repeat(t - start, len);
                else if (mode == WrapMode.PingPong && len > 0) t = start + Mathf.PingPong(t - start, len);
                else return t < start ? _keys[0].value : _keys[_keys.Length - 1].value;
            }
            int i = 0;
            while (i < _keys.Length - 2 && t > _keys[i + 1].time) i++;
            Keyframe a = _keys[i], b = _keys[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float u = (t - a.time) / dt, u2 = u * u, u3 = u2 * u;
            return (2 * u3 - 3 * u2 + 1) * a.value + (u3 - 2 * u2 + u) * dt * a.outTangent + (-2 * u3 + 3 * u2) * b.value + (u3 - u2) * dt * b.inTangent;
        }
    }

    public struct GradientColorKey
    {
        public Color color; public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha; public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
    }

    public struct LayerMask
    {
        private static readonly string[] _builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// Knows only these built-in slots, so other layer names give -1 here; Unity also resolves
        /// layers named in the project's tag and layer settings.
        /// </summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(_builtIn, layerName) is int i && i >= 0 ? i : -1;
    }

    public static class Graphics
    {
        /// <summary>
        /// Starts at Tier3 and changes only when set; Unity's starting value depends on the
        /// device's graphics hardware.
        /// </summary>
        public static Rendering.GraphicsTier activeTier { get; set; } = Rendering.GraphicsTier.Tier3;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
    }

    /// <summary>No Java VM here: calls are logged; Java objects asked for are blank ones, other answers default values.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string ClassName;
        /// <summary>
        /// The arguments are ignored and no Java object is built; Unity passes them to the Java
        /// constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        public void Call(string methodName, params object[] args) => Debug.Log($"AndroidJavaObject {ClassName}.{methodName}");
        public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return blank<T>(methodName); }
        public T Get<T>(string fieldName) => blank<T>(fieldName);
        public T GetStatic<T>(string fieldName) => blank<T>(fieldName);
        private static T blank<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) =>
            string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject(json, type, UnityJson.Settings);
    }

    /// <summary>A download that completes at once with a blank texture (no network to art here).</summary>
    public class WWW : IEnumerator, IDisposable
    {
        private Texture2D _texture;
        public WWW(string url) { this.url = url; }
        public string url { get; }
        public bool isDone => true;
        public Texture2D texture => _texture ??= (Texture2D)BlankWorld.BlankAsset(typeof(Texture2D), url);
        public object Current => null;
        public bool MoveNext() => false;
        public void Reset() { }
        public void Dispose() { }
    }

    /// <summary>Texture bytes are a plain 8-byte size header (not a real image codec).</summary>
    public static class ImageConversion
    {
        public static byte[] EncodeToPNG(this Texture2D tex) => BitConverter.GetBytes(tex.width).Concat(BitConverter.GetBytes(tex.height)).ToArray();
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data == null || data.Length < 8) return false;
            tex.width = BitConverter.ToInt32(data, 0);
            tex.height = BitConverter.ToInt32(data, 4);
            return true;
        }
    }
}
