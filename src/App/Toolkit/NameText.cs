namespace App.Toolkit
{
    /// <summary>
    /// Character and text checks for names, and shortening of text for display.
    /// </summary>
    public static class NameText
    {
        /// <summary>
        /// Letters and digits always pass; the flags let spaces, punctuation, symbols and any
        /// other character pass too.
        /// </summary>
        public static bool A(char c, bool allowSpace, bool allowPunctuation, bool allowSymbols, bool allowOther)
        {
            if (char.IsLetterOrDigit(c))
                return true;
            if (c == ' ')
                return allowSpace;
            if (char.IsPunctuation(c))
                return allowPunctuation;
            if (char.IsSymbol(c))
                return allowSymbols;
            return allowOther;
        }

        /// <summary>
        /// True when text has characters and each passes A(char, ...).
        /// </summary>
        public static bool A(string text, bool allowSpace, bool allowPunctuation, bool allowSymbols, bool allowOther)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            foreach (char c in text)
            {
                if (!A(c, allowSpace, allowPunctuation, allowSymbols, allowOther))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Cuts text to at most maxLength characters; with ellipsis the last three of them are
        /// dots. Returns true when the text was cut.
        /// </summary>
        public static bool A(ref string text, int maxLength, bool ellipsis)
        {
            if (text == null || text.Length <= maxLength)
                return false;
            text = ellipsis && maxLength > 3 ? text.Substring(0, maxLength - 3) + "..." : text.Substring(0, maxLength);
            return true;
        }
    }
}
