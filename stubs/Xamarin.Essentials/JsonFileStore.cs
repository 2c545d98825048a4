// Stand-in for the Xamarin.Essentials device API: a key-value file in the device folder, behind
// Preferences and SecureStorage, read and written on each call so values last from run to run.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// A JSON dictionary kept in one file of the device folder. Every call reads the file, under a
    /// lock, so a change of device folder between calls is seen at once.
    /// </summary>
    internal sealed class JsonFileStore<TValue>
    {
        private static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions { WriteIndented = true };

        private readonly object _lock = new object();
        private readonly string _fileName;

        public JsonFileStore(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Looks a key up; false when it was never set.
        /// </summary>
        public bool TryGet(string key, out TValue value)
        {
            lock (_lock)
            {
                return Load(DeviceFolder.FilePath(_fileName)).TryGetValue(key, out value);
            }
        }

        /// <summary>
        /// Stores a value under a key, replacing any earlier one.
        /// </summary>
        public void Set(string key, TValue value)
        {
            lock (_lock)
            {
                var path = DeviceFolder.FilePath(_fileName);
                var values = Load(path);
                values[key] = value;
                Save(path, values);
            }
        }

        /// <summary>
        /// Removes a key; nothing happens when it was never set.
        /// </summary>
        public void Remove(string key)
        {
            lock (_lock)
            {
                var path = DeviceFolder.FilePath(_fileName);
                var values = Load(path);
                if (values.Remove(key))
                {
                    Save(path, values);
                }
            }
        }

        /// <summary>
        /// Removes every key.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                Save(DeviceFolder.FilePath(_fileName), new Dictionary<string, TValue>());
            }
        }

        private static Dictionary<string, TValue> Load(string path)
        {
            if (!File.Exists(path))
            {
                return new Dictionary<string, TValue>();
            }

            var json = File.ReadAllText(path);
            if (string.IsNullOrWhiteSpace(json))
            {
                return new Dictionary<string, TValue>();
            }

            return JsonSerializer.Deserialize<Dictionary<string, TValue>>(json) ?? new Dictionary<string, TValue>();
        }

        private static void Save(string path, Dictionary<string, TValue> values)
        {
            // Written beside the file and moved over it, so a reader never sees half a file.
            var temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(values, WriteOptions));
            File.Move(temp, path, true);
        }
    }
}
