/*
 * Linear interpolation between two increasing bounds.
 */
using System;

namespace Tech.General
{
    public static class Maths
    {
        public static float Lerp(float from, float to, float factor)
        {
            if (factor < 0 || factor > 1) throw new ArgumentException("factor must be between 0 and 1.");
            if (to < from) throw new ArgumentException("to must be greater than or equal to from");

            if (from == to) return from;

            float diff = to - from;

            // For 10 to 20 at factor 0.3, diff is 10 and the result is 13; factor range and bound
            // order are checked first.
            return from + (diff * factor);
        }
    }
}
