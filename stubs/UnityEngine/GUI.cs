// Stands in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle): records the buttons drawn, which answer Engine.ClickGui; text fields answer Engine.TypeGui.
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
        /// <summary>
        /// Makes a fresh default style that carries only the name; Unity instead looks the name up
        /// in the current GUISkin.
        /// </summary>
        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        private static readonly List<string> _clicks = new List<string>();
        private static string _typed;
        private static List<string> _buttons = new List<string>();
        internal static List<string> LastButtons = new List<string>();

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;

        internal static void QueueClick(string label) => _clicks.Add(label);
        internal static void QueueText(string text) => _typed = text;
        internal static void BeginPass() => _buttons = new List<string>();
        internal static void EndPass() { LastButtons = _buttons; _clicks.Clear(); _typed = null; }
        internal static void Reset() { _clicks.Clear(); _typed = null; LastButtons = new List<string>(); }

        /// <summary>Draws a button: true once when the host clicked that label for this pass.</summary>
        public static bool Button(Rect position, string text)
        {
            _buttons.Add(text);
            return _clicks.Remove(text);
        }
        /// <summary>
        /// Label and Box draw nothing here, where Unity renders them.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, string text) { }
        /// <summary>Answers the text the host typed for this pass (Engine.TypeGui), else the text given.</summary>
        public static string TextField(Rect position, string text, GUIStyle style) => _typed ?? text;
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
    }

    public static class GUILayout
    {
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
    }
}
