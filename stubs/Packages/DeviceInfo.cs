// Stand-in for Plugin.DeviceInfo (CrossDeviceInfo): what the app reports of the phone it runs on.
// Platform is Android, as in the package's Android part; the idiom is the one Xamarin.Forms runs with;
// the OS version and manufacturer are those of this machine; IsDevice is false: no physical phone.
using System;
using System.IO;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Android,
    }

    public enum Idiom
    {
        Unknown,
        Phone,
        Tablet,
        Desktop,
        TV,
        Watch,
    }
}

namespace Plugin.DeviceInfo
{
    public class CrossDeviceInfo
    {
        public static CrossDeviceInfo Current { get; } = new CrossDeviceInfo();

        public Platform Platform => Platform.Android;

        public string Version => Environment.OSVersion.Version.ToString();

        /// <summary>
        /// The hardware vendor the firmware reports (Linux), else "unknown".
        /// </summary>
        public string Manufacturer
        {
            get
            {
                const string vendor = "/sys/class/dmi/id/sys_vendor";
                return File.Exists(vendor) ? File.ReadAllText(vendor).Trim() : "unknown";
            }
        }

        public Idiom Idiom => Enum.TryParse(Xamarin.Forms.Device.Idiom.ToString(), out Idiom idiom) ? idiom : Idiom.Unknown;

        public bool IsDevice => false;
    }
}
