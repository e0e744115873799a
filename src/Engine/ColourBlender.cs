using System;
using Engine;

namespace Core
{
    /// <summary>
    /// Small maths the drawing code shares: absolute values, rounding, distances and angles, and
    /// blends of numbers and colours.
    /// </summary>
    public static class ColourBlender
    {
        public static float A(float value) => Math.Abs(value);
        public static float Abs(float value) => A(value);
        public static double Abs(double value) => Math.Abs(value);

        /// <summary>Rounded to the nearest whole number.</summary>
        public static int a(float value) => (int)Math.Round(value, MidpointRounding.AwayFromZero);

        /// <summary>True when index lies from min up to, not including, max.</summary>
        public static bool A(int index, int min, int max) => index >= min && index < max;

        /// <summary>Distance from (x1, y1) to (x2, y2).</summary>
        public static float A(float x1, float y1, float x2, float y2) => LengthHypotenuse(x2 - x1, y2 - y1);

        /// <summary>Angle in radians of the line from (x1, y1) to (x2, y2).</summary>
        public static float a(float x1, float y1, float x2, float y2) => C(x2 - x1, y2 - y1);

        /// <summary>Angle in radians of the direction (x, y).</summary>
        public static float C(float x, float y) => (float)Math.Atan2(y, x);

        /// <summary>Angle in radians opposite the side b in a right triangle with the other side a.</summary>
        public static float AngleOpposite(float a, float b) => (float)Math.Atan2(b, a);

        public static float LengthHypotenuse(float a, float b) => (float)Math.Sqrt(a * a + b * b);

        /// <summary>Half way between the two.</summary>
        public static float Blend(float a, float b) => (a + b) / 2f;

        /// <summary>From the first colour (amount 0) to the second (amount 1).</summary>
        public static ColourRGBA Lerp(ref ColourRGBA from, ref ColourRGBA to, float amount)
        {
            return new ColourRGBA(
                from.R + (to.R - from.R) * amount,
                from.G + (to.G - from.G) * amount,
                from.B + (to.B - from.B) * amount,
                from.Alpha + (to.Alpha - from.Alpha) * amount);
        }

        public static ColourRGBA Blend(ref ColourRGBA from, ref ColourRGBA to, float amount) => Lerp(ref from, ref to, amount);

        /// <summary>Brings an angle in radians into 0 to 2 pi.</summary>
        public static void WrapAngle(ref float angle)
        {
            const float full = (float)(Math.PI * 2.0);
            angle %= full;
            if (angle < 0f)
                angle += full;
        }
    }
}
