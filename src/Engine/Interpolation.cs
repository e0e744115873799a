using System;
using Engine;

namespace Core
{
    /// <summary>
    /// Steps between two values (picture transitions).
    /// </summary>
    public static class Interpolation
    {
        /// <summary>The size of a range, whichever way it runs.</summary>
        public static float A(float range) => Math.Abs(range);

        /// <summary>The rectangle from start (factor 0) to end (factor 1).</summary>
        public static Dimension A(ref Dimension start, ref Dimension end, float factor)
        {
            return new Dimension(
                start.X + (end.X - start.X) * factor,
                start.Y + (end.Y - start.Y) * factor,
                start.W + (end.W - start.W) * factor,
                start.H + (end.H - start.H) * factor);
        }
    }
}
