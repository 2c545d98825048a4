// Stand-in for the Xamarin.Essentials device API: which platform and idiom the device is.
// The platform is Android, or iOS when BATHCHECK_PLATFORM=iOS; the idiom is a phone.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Facts about the device.
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary>
        /// Android, or iOS when the environment variable BATHCHECK_PLATFORM is "iOS" (read on each call).
        /// </summary>
        public static DevicePlatform Platform
        {
            get
            {
                return Environment.GetEnvironmentVariable("BATHCHECK_PLATFORM") == "iOS"
                    ? DevicePlatform.iOS
                    : DevicePlatform.Android;
            }
        }

        /// <summary>
        /// Always a phone.
        /// </summary>
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
    }

    /// <summary>
    /// An operating system, compared by name.
    /// </summary>
    public readonly record struct DevicePlatform(string Name)
    {
        /// <summary>Apple's iOS.</summary>
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        /// <summary>Google's Android.</summary>
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
    }

    /// <summary>
    /// A kind of device (phone, tablet, ...), compared by name.
    /// </summary>
    public readonly record struct DeviceIdiom(string Name)
    {
        /// <summary>A phone.</summary>
        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");
    }
}
