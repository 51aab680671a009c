using System;

namespace Controls
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when value occurs in text under the given comparison (for example ignoring case).
        /// </summary>
        public static bool CaseInsensitiveContains(this string text, string value, StringComparison comparison)
        {
            return text.IndexOf(value, comparison) >= 0;
        }
    }
}
