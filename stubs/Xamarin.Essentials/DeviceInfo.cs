// Stand-in for Xamarin.Essentials (not the real package). The device is Android, which the
// host program stands in for, on a phone; its version is this machine's.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Fixed at Android here, and Idiom below at Phone, whatever machine runs it;
    /// Xamarin.Essentials reports the platform and idiom of the device the app runs on.
    /// </summary>
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceIdiom Idiom => DeviceIdiom.Phone;

        public static Version Version => Environment.OSVersion.Version;

        public static string VersionString => Version.ToString();
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string _name;

        DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => _name == other._name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public override string ToString() => _name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        readonly string _name;

        DeviceIdiom(string name)
        {
            _name = name;
        }

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => _name == other._name;

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public override string ToString() => _name ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    /// <summary>
    /// The host's screen: a phone's, 1080 by 1920 pixels.
    /// </summary>
    public static class DeviceDisplay
    {
        /// <summary>
        /// A fixed size with no density, orientation or rotation; Xamarin.Essentials reads all of
        /// these from the device's real screen.
        /// </summary>
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(1080, 1920);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }
}
