using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace SolvaNex.Toolkit.Core.Extensions
{
    public static class GeneralExtensions
    {
        //Model/value defaults & nulls
        public static bool IsDefault<T>(this T value) where T : struct
        {
            // True when the value equals its type's zero value, for example 0, false or
            // Guid.Empty.
            return value.Equals(default(T));
        }

        public static bool IsNullOrDefault<T>(this T value) where T : class
        {
            // ReferenceEquals runs first, so Equals is never called on a null value.
            return ReferenceEquals(value, null) || value.Equals(default(T));
        }

        public static bool IsNullOrEmpty(this System.Guid value)
        {
            // A plain Guid cannot be null, so only Guid.Empty returns true.
            return value.Equals(System.Guid.Empty);
        }

        public static bool IsNullOrEmpty(this System.Guid? value)
        {
            return value == null || (value.Equals(System.Guid.Empty));
        }

        /// <summary>
        /// Converts a json string to an object using the Json.net nuget package on a new thread to maintain
        /// the main threads performance.
        /// </summary>
        public static async Task<T> FromJson<T>(this string json)
        {
            T result = default(T);
            // The lambda assigns into result on a thread-pool thread; any exception thrown while
            // deserializing surfaces at this await.
            await Task.Run(() => result = JsonConvert.DeserializeObject<T>(json));

            return result;
        }

        /// <summary>
        /// Converts object to a json string using the Json.net nuget package on a new thread to maintain
        /// the main threads performance.
        /// </summary>
        public static async Task<string> ToJson(this object obj)
        {
            string json = await Task.Run(() => JsonConvert.SerializeObject(obj));
            return json;
        }

        //Collections
        public static void ForEach<T>(this IEnumerable<T> enumeration, System.Action<T> action)
        {
            foreach (T item in enumeration)
            {
                action(item);
            }
        }

        /// <summary>
        /// Picked over the IEnumerable overload for ObservableCollection receivers. Changing the
        /// collection inside the action throws InvalidOperationException.
        /// </summary>
        public static void ForEach<T>(this System.Collections.ObjectModel.ObservableCollection<T> enumeration, System.Action<T> action)
        {
            foreach (T item in enumeration)
            {
                action(item);
            }
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumeration)
        {
            // A null sequence counts as empty. Any() starts enumeration, so a lazy sequence runs
            // up to its first item.
            return enumeration == null || (!enumeration.Any());
        }

        public static bool IsAny<T>(this IEnumerable<T> enumeration)
        {
            return enumeration != null && enumeration.Any();
        }

        //Types
        /// <summary>
        /// Gets the attribute of the given type on the type, or null.
        /// </summary>
        public static T GetAttribute<T>(this System.Type type) where T : System.Attribute
        {
            return type.GetCustomAttribute<T>();
        }
    }
}
