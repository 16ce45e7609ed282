using System;
using UnityEngine;

namespace Tech.Unity
{
    /// <summary>
    /// Serializable colour with 0 to 1 components, as stored in the meta data tables.
    /// </summary>
    [Serializable]
    public struct Colour
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public Colour(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public Color ToUnityColour()
        {
            return new Color(R, G, B, A);
        }
    }
}
