// Stand-in for the Xamarin.Essentials device API: the app's preferences, kept in
// preferences.json in the device folder so they last from run to run.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Small values the app keeps by key.
    /// </summary>
    public static class Preferences
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            // NaN and the infinities are stored as strings, since JSON numbers cannot hold them.
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        private static readonly JsonFileStore<JsonElement> Store = new JsonFileStore<JsonElement>("preferences.json");

        /// <summary>The number stored under the key, or defaultValue when there is none.</summary>
        public static double Get(string key, double defaultValue) => Read(key, defaultValue);

        /// <summary>The flag stored under the key, or defaultValue when there is none.</summary>
        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue);

        /// <summary>The text stored under the key, or defaultValue when there is none.</summary>
        public static string Get(string key, string defaultValue) => Read(key, defaultValue);

        /// <summary>Stores a number under the key.</summary>
        public static void Set(string key, double value) => Write(key, value);

        /// <summary>Stores a flag under the key.</summary>
        public static void Set(string key, bool value) => Write(key, value);

        /// <summary>Stores text under the key; null removes the key.</summary>
        public static void Set(string key, string value)
        {
            if (value == null)
            {
                Store.Remove(key);
            }
            else
            {
                Write(key, value);
            }
        }

        /// <summary>
        /// Removes every preference (SecureStorage is left alone).
        /// </summary>
        public static void Clear()
        {
            Store.Clear();
        }

        private static T Read<T>(string key, T defaultValue)
        {
            if (!Store.TryGet(key, out var element))
            {
                return defaultValue;
            }

            try
            {
                return element.Deserialize<T>(Options);
            }
            catch (JsonException)
            {
                // Stored as another type: read as absent.
                return defaultValue;
            }
        }

        private static void Write<T>(string key, T value)
        {
            Store.Set(key, JsonSerializer.SerializeToElement(value, Options));
        }
    }
}
