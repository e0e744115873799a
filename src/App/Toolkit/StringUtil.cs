using System;

namespace App.Toolkit
{
    /// <summary>
    /// Text tests: empty (null, "" or only white space), has text, and comparisons.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>True when the text is null, empty or only white space.</summary>
        public static bool A(string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>True when the text holds something other than white space.</summary>
        public static bool a(string text)
        {
            return !A(text);
        }

        /// <summary>Exact (ordinal) equality; two nulls are equal.</summary>
        public static bool A(string first, string second)
        {
            return string.Equals(first, second, StringComparison.Ordinal);
        }

        /// <summary>Equality ignoring case.</summary>
        public static bool a(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Loose equality (e-mail addresses): surrounding white space and case are ignored.</summary>
        public static bool B(string first, string second)
        {
            return a(first?.Trim(), second?.Trim());
        }

        /// <summary>Ordinal order of two texts: negative, 0 or positive; null sorts first.</summary>
        public static int b(string first, string second)
        {
            return string.CompareOrdinal(first, second);
        }

        /// <summary>True when upper-casing changes the text (it has lower-case letters); false for null.</summary>
        public static bool NeedsUpperCase(string text)
        {
            if (text == null)
            {
                return false;
            }
            foreach (char c in text)
            {
                if (char.IsLower(c))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsEmpty(string text) => A(text);
        public static bool IsNullOrEmpty(string text) => A(text);
        public static bool utilsIsStrNullOrEmpty(string text) => A(text);
        public static bool IsBlank(string text) => A(text);
        public static bool HasText(string text) => a(text);
        public static bool HasValue(string text) => a(text);
        public static bool IsNotEmpty(string text) => a(text);
        public static bool IsValid(string text) => a(text);
        public static bool utilsIsStrNotEmpty(string text) => a(text);
        public static bool AreEqual(string first, string second) => A(first, second);
        public static bool SameText(string first, string second) => A(first, second);
        public static bool utilsStringEqual(string first, string second) => A(first, second);
        public static bool EqualsIgnoreCase(string first, string second) => a(first, second);
        public static bool AreEquivalent(string first, string second) => a(first, second);
    }
}
