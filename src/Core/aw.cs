namespace Core
{
    /// <summary>Path characters.</summary>
    public static class aw
    {
        /// <summary>True for a folder separator ('/' or '\').</summary>
        public static bool A(char c)
        {
            return c == '/' || c == '\\';
        }
    }
}
