/*
 * String helpers for the last character, the text after a separator's last occurrence, and a
 * capitalized first letter.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public static class StringExtensions
    {
        public static string Last(this string value)
        {
            // An empty string throws here, as it does in ToFirstLetterUpper.
            return value.Substring(value.Length - 1, 1);
        }

        /// <summary>
        /// For example, "a/b/c" with "/" gives "c". Without the separator, the whole value.
        /// </summary>
        public static string SplitLast(this string value, string separator)
        {
            int index = value.LastIndexOf(separator, StringComparison.Ordinal);
            // The match is ordinal, so "a::b" with "::" gives "b".
            return index < 0 ? value : value.Substring(index + separator.Length);
        }

        public static string ToFirstLetterUpper(this string text)
        {
            return text.Substring(0, 1).ToUpper() + text.Substring(1);
        }
    }
}
