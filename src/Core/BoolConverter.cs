namespace Core
{
    /// <summary>
    /// bool as a one-byte flag (1 or 0) and as text. FlagEncoder and FlagDecoder are this class
    /// under other names.
    /// </summary>
    public static class BoolConverter
    {
        /// <summary>1 for true, 0 for false.</summary>
        public static sbyte A(bool value)
        {
            return value ? (sbyte)1 : (sbyte)0;
        }

        /// <summary>Any value other than 0 is true.</summary>
        public static bool A(sbyte flag)
        {
            return flag != 0;
        }

        /// <summary>"True" or "False".</summary>
        public static string B(bool value)
        {
            return value.ToString();
        }

        public static string a(bool value) => B(value);
        public static sbyte ToSByte(bool value) => A(value);
    }
}
