// Stand-in for the Xamarin.Essentials device API: the device's storage is one folder,
// BATHCHECK_DEVICE (default ~/.bathcheck-device), read on each call so tests can switch it.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The folder that holds everything the device stores.
    /// </summary>
    internal static class DeviceFolder
    {
        /// <summary>
        /// The device folder, created if it does not exist yet.
        /// </summary>
        public static string Root
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("BATHCHECK_DEVICE");
                if (string.IsNullOrWhiteSpace(path))
                {
                    var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    path = Path.Combine(home, ".bathcheck-device");
                }

                path = Path.GetFullPath(path);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// A folder inside the device folder, created if it does not exist yet.
        /// </summary>
        public static string Folder(string name)
        {
            var path = Path.Combine(Root, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The path of a file directly in the device folder (the file itself is not created).
        /// </summary>
        public static string FilePath(string name)
        {
            return Path.Combine(Root, name);
        }
    }
}
