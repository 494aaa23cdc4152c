using System;
using Plugin.DeviceInfo;

namespace App
{
    // textes qui désignent l'appareil
    /// <summary>
    /// The phone's labels, for the texts that name it: Helpers.BuildSignature binds a key to the
    /// phone with the title and subtitle, Helpers.GetDeviceDetails shows the caption.
    /// </summary>
    internal class DeviceLabels : IRecordLabels
    {
        public static readonly DeviceLabels Instance = new DeviceLabels();

        /// <summary>
        /// The phone's name.
        /// </summary>
        public string GetTitle() => Environment.MachineName;

        /// <summary>
        /// The version of the phone's system.
        /// </summary>
        public string GetSubtitle() => CrossDeviceInfo.Current.Version;

        public string GetCaption() => CrossDeviceInfo.Current.Platform + " " + CrossDeviceInfo.Current.Version;

        public string GetFooter() => CrossDeviceInfo.Current.Manufacturer;

        public string GetTooltip() => CrossDeviceInfo.Current.Idiom.ToString();
    }
}
