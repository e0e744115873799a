// PRNG contained in this singleton for "non-secure" purposes like lighting,
// collisions, resource loading, gameplay, et cetera.

namespace Core
{
    /// <summary>
    /// Exposes one shared RandomGenerator through static methods, so a reseed from any caller
    /// changes the sequence every other caller sees.
    /// </summary>
    public static class RandomHelper
    {
        /// <summary>
        /// Built with the parameterless constructor, so it is seeded once when the class is first
        /// used.
        /// </summary>
        private static RandomGenerator generator = new RandomGenerator();
        public static void Reseed()
        {
            RandomHelper.generator.Reseed();
        }
        public static void Reseed(uint seed)
        {
            RandomHelper.generator.Reseed(seed);
        }
        public static uint NextUInt()
        {
            return RandomHelper.generator.NextUInt();
        }
        public static int NextInt()
        {
            return RandomHelper.generator.NextInt();
        }
        public static float NextFloat(float range, bool allowNegative)
        {
            return RandomHelper.generator.NextFloat(range, allowNegative);
        }
        public static sbyte NextSign()
        {
            return RandomHelper.generator.NextSign();
        }
        public static bool NextChance(int odds)
        {
            return RandomHelper.generator.NextChance(odds);
        }
        public static float NextIntInRange(int min, int max, bool allowNegative)
        {
            return RandomHelper.generator.NextIntInRange(min, max, allowNegative);
        }
        public static float NextFloatInRange(float min, float max, bool allowNegative)
        {
            return RandomHelper.generator.NextFloatInRange(min, max, allowNegative);
        }
        /// <summary>
        /// Same result as NextFloatInRange with the same arguments.
        /// </summary>
        public static float A(float min, float max, bool allowNegative) { return NextFloatInRange(min, max, allowNegative); }
        /// <summary>
        /// Forwards to CursorTools.AdvanceWave with phase by reference, so that call can update it,
        /// and returns its result; nothing is drawn from the generator.
        /// </summary>
        public static float A(ref float phase, float step, out bool wrapped) { return CursorTools.AdvanceWave(ref phase, step, out wrapped); }
        public static int NextIntBelow(int bound)
        {
            return RandomHelper.generator.NextIntBelow(bound);
        }
        public static uint NextUIntBelow(uint bound)
        {
            return RandomHelper.generator.NextUIntBelow(bound);
        }
        /// <summary>
        /// True when NextInt is odd; its range of 0 to 2147483645 has equally many odd and even
        /// values.
        /// </summary>
        public static bool NextBool()
        {
            return RandomHelper.generator.NextIntBelow(2) == 1;
        }
    }
}
