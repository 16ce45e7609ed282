/*
 * Swaps one of Unity's global drawing colours (GUI, background, content or Gizmos) for the length
 * of a using block: the constructor saves the current value and applies the new one, and Dispose
 * puts the saved value back.
 */
using System;
using Tech.General;
using UnityEngine;


namespace Tech.Unity {
    public class GUIColour : IDisposable {
        public enum GUIColourType {
            Color,
            BackgroundColor,
            ContentColor,
            Gizmos,
        }

        private readonly Color CachedColour;
        private readonly GUIColourType ColourType;


        public GUIColour(Color colour, GUIColourType colourType = GUIColourType.Color) {
            CachedColour = getCurrentColour(colourType);
            ColourType = colourType;

            // setCurrentColour switches on the ColourType field, so the field must be assigned
            // first.
            setCurrentColour(colour);
        }


        private Color getCurrentColour(GUIColourType colourType) {
            switch (colourType) {
                case GUIColourType.Color:           return GUI.color;
                case GUIColourType.BackgroundColor: return GUI.backgroundColor;
                case GUIColourType.ContentColor:    return GUI.contentColor;
                case GUIColourType.Gizmos:
                    return Gizmos.color;
            }
            // Reached only for values outside the enum. setCurrentColour then just logs a warning,
            // so the white fallback is never applied.
            return Color.white;
        }

        private void setCurrentColour(Color colour) {
            switch (ColourType) {
                case GUIColourType.Color:           GUI.color = colour;           break;
                case GUIColourType.BackgroundColor: GUI.backgroundColor = colour; break;
                case GUIColourType.ContentColor:    GUI.contentColor = colour;    break;
                case GUIColourType.Gizmos:
                    Gizmos.color = colour;
                    break;
                default:
                    Log.Warning($"Could not set colour for tyoe: {ColourType}");
                    break;
            }
        }

        /// <summary>
        /// Nested instances must be disposed in reverse order, which nested using blocks do, or an
        /// inner cached colour ends up restored last.
        /// </summary>
        public void Dispose() {
            setCurrentColour(CachedColour);
        }
    }
}
