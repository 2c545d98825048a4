using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SolvaNex.Toolkit.Core.Attributes;

namespace SolvaNex.Toolkit.Core.Extensions
{
    public static class EnumExtensions
    {
        public static Enum GetEnumFromValue<T>(string stringEnum)
        {
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                // Case-sensitive match on the member name. Returns null when no member matches.
                if (value.ToString() == stringEnum)
                    return value;
            }
            return null;
        }

        public static List<T> GetEnumAsListValues<T>()
        {
            return Enum.GetValues(typeof(T)).OfType<T>().ToList();
        }

        public static Enum GetEnumFromDescription<T>(string stringEnum)
        {
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                if (value.GetDescription() == stringEnum)
                    return value;
            }
            return null;
        }

        public static List<string> GetListOfEnumValues<T>()
        {
            List<string> list = new List<string>();
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                // Members without a Description attribute fall back to their name.
                if (value.GetDescription() is object)
                {
                    list.Add(value.GetDescription());
                }
                else
                {
                    list.Add(value.ToString());
                }
            }
            return list;
        }

        public static IEnumerable<int> GetIntValues<T>()
        {
            // Unboxing to int requires an int-backed enum. Other underlying types throw
            // InvalidCastException when enumerated.
            return Enum.GetValues(typeof(T)).Cast<int>();
        }

        /// <summary>
        /// Gets the description for the enum.
        /// </summary>
        /// <param name="enumVal">The enum value.</param>
        public static string GetDescription(this Enum enumVal)
        {
            var attributes = enumVal.GetAttributeOfType<DescriptionAttribute>();
            return attributes?.DescriptionText;
        }

        /// <summary>
        /// Gets the ordered placement for the enum.
        /// </summary>
        public static int GetSortOrder(this Enum enumVal)
        {
            var attributes = enumVal.GetAttributeOfType<OrderAttribute>();
            // Members without an Order attribute sort as 0.
            return attributes?.Order ?? 0;
        }

        /// <summary>
        /// Gets the string list from enum.
        /// </summary>
        /// <param name="enumArray">The enum array.</param>
        public static List<string> ToDescriptionList(this Enum[] enumArray)
        {
            return enumArray.Select(x => x.GetDescription()).ToList();
        }

        /// <summary>
        /// Get Enum underlying values e.g. int, long
        /// </summary>
        public static string GetValueString(this Enum enumValue)
        {
            return enumValue.ToString("d");
        }

        /// <summary>
        /// Gets the descriptions of the enum values ordered by their sort order.
        /// </summary>
        public static List<string> GetListOfEnumValuesWithOrder<T>()
        {
            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                list.Add(new KeyValuePair<int, string>(value.GetSortOrder(), value.GetDescription()));
            }
            // OrderBy is stable, so equal orders keep the order Enum.GetValues returned. Members
            // without a Description add null entries.
            return list.OrderBy(i => i.Key).Select(i => i.Value).ToList();
        }

        /// <summary>
        /// The to integer.
        /// </summary>
        /// <param name="enumVal">
        /// The enum value.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public static int ToInteger(this Enum enumVal)
        {
            // "d" gives the underlying number, e.g. "3". Values outside int range make int.Parse
            // throw OverflowException.
            return int.Parse(enumVal.ToString("d"));
        }

        /// <summary>
        /// Gets the value as string.
        /// </summary>
        /// <param name="enumVal">The enum value.</param>
        public static string GetValueAsString(this Enum enumVal)
        {
            return enumVal.ToString("d");
        }

        /// <summary>
        /// Gets the attribute of the given type on the enum value, or null.
        /// </summary>
        public static T GetAttributeOfType<T>(this Enum enumVal) where T : Attribute
        {
            // Looks up the field by name. Undefined values or flag combinations such as "A, B"
            // have no matching field, so the result is null.
            var member = enumVal.GetType().GetField(enumVal.ToString());
            return member?.GetCustomAttribute<T>(false);
        }
    }
}
