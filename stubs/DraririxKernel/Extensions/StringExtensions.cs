// Stand-in for the maker's kernel library: only the members this project calls.
using System;

namespace DraririxKernel.Extensions
{
    public static class StringExtensions
    {
        /// <summary>Splits on the separator, dropping empty parts; a null or empty string gives an empty array.</summary>
        public static string[] SafeSplit(this string value, char separator)
        {
            return string.IsNullOrEmpty(value) ? new string[0] : value.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static bool IsNullOrTrimEmpty(this string value)
        {
            return value == null || value.Trim().Length == 0;
        }

        public static bool IsIgnoreCaseEqual(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
