using System;
using System.Text.RegularExpressions;

namespace SolvaNex.Toolkit.Core.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// One address: a local part, an @ and a domain with a dot, with no spaces anywhere.
        /// </summary>
        public static bool IsValidEmail(this string value)
        {
            return value is object && Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        public static bool EqualsIgnoreCase(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        public static bool StartsWithIgnoreCase(this string value, string start)
        {
            return value is object && value.StartsWith(start, StringComparison.OrdinalIgnoreCase);
        }
    }
}
