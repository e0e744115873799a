namespace Core
{
    /// <summary>Path characters.</summary>
    public static class PathChars
    {
        /// <summary>True for a folder separator ('/' or '\').</summary>
        public static bool A(char c)
        {
            return c == '/' || c == '\\';
        }
    }
}
