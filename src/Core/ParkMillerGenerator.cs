using System;

namespace Core
{
    /// <summary>
    /// The generator state behind RandomGenerator: the Park-Miller minimal standard generator
    /// (state times 16807 modulo 2^31 - 1), giving values from 1 to 2147483646.
    /// </summary>
    public class ParkMillerGenerator
    {
        private const uint Modulus = 2147483647u;
        private uint state = 1u;

        /// <summary>Seeds from the clock.</summary>
        public void A()
        {
            A((uint)Environment.TickCount ^ (uint)DateTime.Now.Ticks);
        }

        /// <summary>Seeds with the value; the same seed repeats the sequence.</summary>
        public void A(uint seed)
        {
            state = seed % Modulus;
            if (state == 0u)
                state = 1u;
        }

        /// <summary>The next value.</summary>
        public uint a()
        {
            state = (uint)((ulong)state * 16807ul % Modulus);
            return state;
        }
    }
}
