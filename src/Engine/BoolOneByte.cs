using System;
using System.Linq;
using System.Runtime.InteropServices;
using Core;
using Resources;

namespace Engine
{
    /// <summary>
    /// Boolean structure occupies 1 byte instead of 4
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BoolOneByte
    {
        /// <summary>
        /// The value. 0 for false, 1 for true
        /// </summary>
        public sbyte Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolOneByte"/> struct.
        /// </summary>
        /// <param name="d">if set to <c>true</c> [d].</param>
        public BoolOneByte(bool d) => Value = BoolConverter.ToSByte(d);

        /// <summary>
        /// Performs an implicit conversion from <see cref="bool"/> to <see cref="BoolOneByte"/>.
        /// </summary>
        /// <param name="d">if set to <c>true</c> [d].</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator BoolOneByte(bool d) => new BoolOneByte(d);

        /// <summary>
        /// Performs an implicit conversion from <see cref="byte"/> to <see cref="BoolOneByte"/>.
        /// </summary>
        /// <param name="d">if set to <c>true</c> [d].</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator BoolOneByte(byte d) => new BoolOneByte(d != 0);

        /// <summary>
        /// Performs an implicit conversion from <see cref="BoolOneByte"/> to <see cref="bool"/>.
        /// </summary>
        /// <param name="d">if set to <c>true</c> [d].</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator bool(BoolOneByte d) => d.Value != 0;

        /// <summary>
        /// Convert BoolOneByte instance to string
        /// </summary>
        /// <returns></returns>
        public override string ToString() => Value > 0 ? StringTable.True() : StringTable.False();
    }
}
