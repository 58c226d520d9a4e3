/*
 * Declares the names for device-information data: the Keys enum lists each item, such as device
 * name, product, vendor, firmware and hardware IDs, serial number, summary and device flags, and
 * each key has a static read-only string field and an entry in Names.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;

namespace WelmeBex.OBD2
{
    public static class DeviceInformationXmlAttributes
    {
        [Obfuscation(Exclude = false)]
        public enum Keys
        {
            DeviceInformation,
            DeviceName,
            ProductID,
            Vendor,
            FirmwareID,
            HardwareID,
            SerialNumber,
            DeviceSummary,
            IsSTNDevice,
            HardwareDevice
        }

        internal static readonly string DeviceInformation;
        internal static readonly string DeviceName;
        internal static readonly string ProductID;
        internal static readonly string Vendor;
        internal static readonly string FirmwareID;
        internal static readonly string HardwareID;
        internal static readonly string SerialNumber;
        internal static readonly string DeviceSummary;
        internal static readonly string IsSTNDevice;
        internal static readonly string HardwareDevice;

        /// <summary>
        /// Maps each Keys member to its string, so a name can be looked up by enum value.
        /// </summary>
        internal static readonly Dictionary<Keys, string> Names;
    }
}
