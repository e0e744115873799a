/*
 * Wraps a ParkMillerGenerator and turns its raw unsigned draws into bounded integers, floats on a
 * decimal step, signs and weighted coin flips, mostly by taking remainders. Both constructors go
 * through Reseed, with or without a seed, so every instance is seeded before its first draw. Every
 * output comes from the one source, so each call advances the same sequence that the other methods
 * read.
 */
using System;

// A PRNG for "non-secure" purposes like lighting, collisions,
// resource loading, gameplay, et cetera. 
// Do not use for cryptographic purposes

namespace Core
{
    public class RandomGenerator
    {
        /// <summary>
        /// When true, each reseed writes a log line, including the seed when one was given.
        /// </summary>
        private bool logReseeds;
        private ParkMillerGenerator source = new ParkMillerGenerator();
        public RandomGenerator()
        {
            this.Reseed();
        }
        public RandomGenerator(uint seed)
        {
            this.Reseed(seed);
        }
        public void Reseed()
        {
            if (logReseeds)
            {
                Log.c(Resources.StringTable.ul());
            }
            this.source.A();
        }
        public void Reseed(uint seed)
        {
            if (logReseeds)
            {
                Log.c(Resources.StringTable.uM() + seed.ToString());
            }
            this.source.A(seed);
        }
        public uint NextUInt()
        {
            return this.source.a();
        }
        /// <summary>
        /// Reduces the raw draw modulo 2147483646, so the result is 0 to 2147483645 and never
        /// negative; a raw 2147483650 gives 4.
        /// </summary>
        public int NextInt()
        {
            uint modulus = 2147483646u;
            uint raw = this.NextUInt();
            return (int)(raw % modulus);
        }
        /// <summary>
        /// Picks a decimal step from the size of range: 0.000001 below 0.01, then 0.00001, 0.0001,
        /// 0.001 and 0.01 below 100, and whole numbers from 100 up. For range 0.5, steps is 5000
        /// and the result is (draw % 5000) × 0.0001, from 0 to 0.4999. A range too small to hold
        /// one step, such as 0.0000005, returns 0.
        /// </summary>
        public float NextFloat(float range, bool allowNegative)
        {
            float value = 0f;
            // A negative range is treated as its absolute value; the sign of the result comes only
            // from allowNegative.
            if (range < 0f)
            {
                range = -range;
            }
            if (Math.Abs(range) < 0.01f)
            {
                int steps = (int)(Math.Abs(range) * 1000000f);
                if (steps == 0)
                {
                    return 0f;
                }
                value = (float)((float)(this.NextUInt() % steps) * 1E-06);
            }
            else if (Math.Abs(range) < 0.1f)
            {
                int steps = (int)(Math.Abs(range) * 100000f);
                if (steps == 0)
                {
                    return 0f;
                }
                value = (float)((float)(this.NextUInt() % steps) * 1E-05);
            }
            else if (Math.Abs(range) < 1f)
            {
                int steps = (int)(Math.Abs(range) * 10000f);
                if (steps == 0)
                {
                    return 0f;
                }
                value = (float)(this.NextUInt() % steps) * 0.0001f;
            }
            else if (Math.Abs(range) < 10f)
            {
                int steps = (int)(Math.Abs(range) * 1000f);
                if (steps == 0)
                {
                    return 0f;
                }
                value = (float)(this.NextUInt() % steps) * 0.001f;
            }
            else if (Math.Abs(range) < 100f)
            {
                int steps = (int)(Math.Abs(range) * 100f);
                if (steps == 0)
                {
                    return 0f;
                }
                value = (float)(this.NextUInt() % steps) * 0.01f;
            }
            else
            {
                int steps = (int)Math.Abs(range);
                if (steps == 0)
                {
                    return 0f;
                }
                value = (float)(this.NextUInt() % steps);
            }
            if (value < 0f || value >= range)
            {
                Log.e(Resources.StringTable.tD());
            }
            // With allowNegative, one extra draw gives an even chance of flipping the sign.
            if (allowNegative && this.NextUInt() % 2u == 0u)
            {
                value = -value;
            }
            return value;
        }
        /// <summary>
        /// Returns −1 or 1. A draw ending in 0 gives 0 − 1, which wraps to the uint maximum and
        /// becomes −1 as an sbyte; a draw ending in 1 gives 1.
        /// </summary>
        public sbyte NextSign()
        {
            return (sbyte)(this.NextUInt() % 2u * 2u - 1u);
        }
        /// <summary>
        /// True with probability odds / (odds + 1): odds 1 gives one in two and odds 3 gives three
        /// in four. Odds below 1 return false without drawing.
        /// </summary>
        public bool NextChance(int odds)
        {
            return odds >= 1 && this.NextUInt() % (odds + 1) > 0u;
        }
        /// <summary>
        /// Returns a whole number from min to max − 1 as a float; min 3 and max 7 give 3 plus 0 to
        /// 3. When min is at least max it returns min, or −min half the time if allowNegative is
        /// set.
        /// </summary>
        public float NextIntInRange(int min, int max, bool allowNegative)
        {
            if (min >= max)
            {
                if (allowNegative)
                {
                    if (this.NextChance(1))
                    {
                        return min;
                    }
                    return -min;
                }
                return min;
            }
            int value = this.NextIntBelow(max - min) + min;
            if (allowNegative && this.NextChance(1))
            {
                value = -value;
            }
            return value;
        }
        /// <summary>
        /// Adds min to NextFloat over the width max − min, so the step size follows that width: min
        /// 2 and max 2.5 give 2 to 2.4999 in steps of 0.0001.
        /// </summary>
        public float NextFloatInRange(float min, float max, bool allowNegative)
        {
            if (min >= max)
            {
                if (allowNegative)
                {
                    if (this.NextChance(1))
                    {
                        return min;
                    }
                    return -min;
                }
                return min;
            }
            float offset = this.NextFloat(max - min, false);
            float value = offset + min;
            if (allowNegative && this.NextChance(1))
            {
                value = -value;
            }
            return value;
        }
        /// <summary>
        /// Remainder of a non-negative NextInt; a bound of 0 throws DivideByZeroException, as it
        /// also does in NextUIntBelow.
        /// </summary>
        public int NextIntBelow(int bound)
        {
            return this.NextInt() % bound;
        }
        public uint NextUIntBelow(uint bound)
        {
            return this.NextUInt() % bound;
        }
    }
}
