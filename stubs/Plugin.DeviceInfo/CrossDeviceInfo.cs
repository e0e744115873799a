// Stands in for the Plugin.DeviceInfo package (CrossDeviceInfo.Current), which is not served
// here: the device information is read from the running assembly and the operating system.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Plugin.DeviceInfo
{
    public enum Platform
    {
        Unknown,
        Windows,
        macOS,
        Linux,
    }

    public enum Idiom
    {
        Unknown,
        Desktop,
    }

    public interface IDeviceInfo
    {
        string AppVersion { get; }
        string AppBuild { get; }
        Platform Platform { get; }
        Idiom Idiom { get; }
        string Version { get; }
        Version VersionNumber { get; }
        bool IsDevice { get; }
    }

    /// <summary>The information of the machine the program runs on.</summary>
    public class DeviceInfoImplementation : IDeviceInfo
    {
        private readonly Version appVersion;

        public DeviceInfoImplementation()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(DeviceInfoImplementation).Assembly;
            appVersion = assembly.GetName().Version ?? new Version(0, 0, 0, 0);
        }

        public string AppVersion => appVersion.Major + "." + appVersion.Minor;

        public string AppBuild => appVersion.Build.ToString();

        public Platform Platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    return Platform.Windows;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                    return Platform.macOS;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    return Platform.Linux;
                return Platform.Unknown;
            }
        }

        public Idiom Idiom => Idiom.Desktop;

        public string Version => Environment.OSVersion.Version.ToString();

        public Version VersionNumber => Environment.OSVersion.Version;

        /// <summary>A real machine, not a virtual one under an emulator.</summary>
        public bool IsDevice => true;
    }

    public static class CrossDeviceInfo
    {
        private static readonly Lazy<IDeviceInfo> current = new Lazy<IDeviceInfo>(() => new DeviceInfoImplementation());

        public static IDeviceInfo Current => current.Value;
    }
}
