// Stand-in for the Xamarin.Essentials device API: the app's data and cache folders, data/ and
// cache/ in the device folder.

namespace Xamarin.Essentials
{
    /// <summary>
    /// The app's own folders on the device.
    /// </summary>
    public static class FileSystem
    {
        /// <summary>
        /// Where the app keeps its data: data/ in the device folder, created on access.
        /// </summary>
        public static string AppDataDirectory => DeviceFolder.Folder("data");

        /// <summary>
        /// Where the app keeps files it can lose: cache/ in the device folder, created on access.
        /// </summary>
        public static string CacheDirectory => DeviceFolder.Folder("cache");
    }
}
