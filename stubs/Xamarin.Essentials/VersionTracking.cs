// Stand-in for the Xamarin.Essentials device API: records each launch's version in
// versions.txt in the device folder and tells the app its own assembly version.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The app's version and its launches.
    /// </summary>
    public static class VersionTracking
    {
        private static readonly object Lock = new object();
        private static Assembly _app;

        /// <summary>
        /// Records this launch: the app is the assembly that calls this, and its version is
        /// added as one line to versions.txt in the device folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Track()
        {
            var app = Assembly.GetCallingAssembly();
            lock (Lock)
            {
                _app = app;
                File.AppendAllText(DeviceFolder.FilePath("versions.txt"), VersionOf(app) + Environment.NewLine);
            }
        }

        /// <summary>
        /// The app's assembly version, such as "1.0.0.0" (the entry assembly's before any Track).
        /// </summary>
        public static string CurrentVersion
        {
            get
            {
                lock (Lock)
                {
                    return VersionOf(_app ?? Assembly.GetEntryAssembly());
                }
            }
        }

        private static string VersionOf(Assembly assembly)
        {
            var version = assembly?.GetName().Version;
            return version == null ? "0.0.0.0" : version.ToString();
        }
    }
}
