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
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        /// <summary>Apple's iOS.</summary>
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        /// <summary>Google's Android.</summary>
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);

        public bool Equals(DevicePlatform other) => string.Equals(_name, other._name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => _name == null ? 0 : StringComparer.Ordinal.GetHashCode(_name);

        public override string ToString() => _name ?? string.Empty;
    }

    /// <summary>
    /// A kind of device (phone, tablet, ...), compared by name.
    /// </summary>
    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        private readonly string _name;

        private DeviceIdiom(string name)
        {
            _name = name;
        }

        /// <summary>A phone.</summary>
        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);

        public bool Equals(DeviceIdiom other) => string.Equals(_name, other._name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => _name == null ? 0 : StringComparer.Ordinal.GetHashCode(_name);

        public override string ToString() => _name ?? string.Empty;
    }
}
