/*
 * Unity-serialisable layout and animation settings for a carousel: offsets, separation, lerp
 * limits, container height, minimum scale and maximum dullness.
 */
using System;
using UnityEngine;

namespace StickCricket.View.Screens.Carousels
{
    [Serializable]
    public struct CarouselDisplaySettings
    {
        public float XOffset;
        public float yOffset;
        public float Seperation;

        public float MaxLerpDuration;
        public float MaxLerpPercent;

        public float ContainerHeight;

        public float minScale;
        public float maxDullness;

        /// <summary>
        /// Two curves, one for scale and one for colour, stored with the numbers.
        /// </summary>
        public AnimationCurve ScaleCurve;
        public AnimationCurve ColorCurve;
    }
}
