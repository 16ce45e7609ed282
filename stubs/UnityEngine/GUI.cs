// Stands in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle): records what is drawn; buttons answer Engine.ClickGui.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public string name { get; set; } = "";
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        private static readonly List<string> _clicks = new List<string>();
        private static string _typed;
        private static List<string> _buttons = new List<string>(), _texts = new List<string>();
        internal static List<string> LastButtons = new List<string>(), LastTexts = new List<string>();

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;

        internal static void QueueClick(string label) => _clicks.Add(label);
        internal static void QueueText(string text) => _typed = text;
        internal static void BeginPass() { _buttons = new List<string>(); _texts = new List<string>(); }
        internal static void EndPass() { LastButtons = _buttons; LastTexts = _texts; _clicks.Clear(); _typed = null; }
        internal static void Reset() { _clicks.Clear(); _typed = null; LastButtons = new List<string>(); LastTexts = new List<string>(); }

        /// <summary>Draws a button: true once when the host clicked that label for this pass.</summary>
        internal static bool DrawButton(string text)
        {
            _buttons.Add(text);
            return enabled && _clicks.Remove(text);
        }
        internal static void DrawText(string text) => _texts.Add(text);
        internal static string DrawField(string text)
        {
            _texts.Add(text);
            return _typed ?? text;
        }

        public static bool Button(Rect position, string text) => DrawButton(text);
        public static bool Button(Rect position, string text, GUIStyle style) => DrawButton(text);
        public static void Label(Rect position, string text) => DrawText(text);
        public static void Label(Rect position, string text, GUIStyle style) => DrawText(text);
        public static void Box(Rect position, string text) => DrawText(text);
        public static void Box(Rect position, string text, GUIStyle style) => DrawText(text);
        public static string TextField(Rect position, string text) => DrawField(text);
        public static string TextField(Rect position, string text, GUIStyle style) => DrawField(text);
        public static bool Toggle(Rect position, bool value, string text) => DrawButton(text) ? !value : value;
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.DrawButton(text);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.DrawButton(text);
        public static void Label(string text, params GUILayoutOption[] options) => GUI.DrawText(text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.DrawText(text);
        public static void Box(string text, params GUILayoutOption[] options) => GUI.DrawText(text);
        public static string TextField(string text, params GUILayoutOption[] options) => GUI.DrawField(text);
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.DrawField(text);
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => GUI.DrawButton(text) ? !value : value;
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
    }
}
