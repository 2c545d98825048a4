using System;
using System.Collections.Generic;
using System.Linq;

namespace BathCheck.Utilities
{
    /// <summary>
    /// Unit conversions and HTML helpers used across the wizard.
    /// </summary>
    public static class Extensions
    {
        public static double ToInches(this double millimetres)
        {
            return Math.Round(millimetres / 25.4, 2);
        }

        public static double ToMillimetres(this double inches)
        {
            return Math.Round(inches * 25.4, 1);
        }

        /// <summary>
        /// Renders the items as an HTML unordered list, one list item each, skipping blank items.
        /// </summary>
        public static string ToHtmlList(this List<string> items)
        {
            return $"<ul>{string.Concat(items.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => $"<li>{x}</li>"))}</ul>";
        }
    }
}
