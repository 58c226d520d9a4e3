/*
 * Lists the device information command bytes, the firmware validity states and the hardware device
 * ids.
 */
using System.ComponentModel;
using System.Reflection;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public static class DeviceInformationCommands
    {
        /// <summary>
        /// Command numbers run from 0 to 5, one for each information item.
        /// </summary>
        public static byte GetBootloaderVersion = 0;
        public static byte GetDeviceId = 1;
        public static byte GetHardwareRevision = 2;
        public static byte GetSerialNumber = 3;
        public static byte GetDeviceName = 4;
        public static byte GetFirmwareStatus = 5;
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    enum FirmwareStatus
    {
        /// <summary>
        /// Valid is 0, so a default status reads as valid.
        /// </summary>
        Valid = 0,
        Invalid = 1
    }

    /// <summary>
    /// IxtaVel is 4352 written in decimal, which is 0x1100.
    /// </summary>
    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum DeviceID : ushort
    {
        /// <summary>
        /// Ids are 16-bit; most fall in the 0x11xx range, with CI at 0x1000 and CX at 0x2310.
        /// </summary>
        [Description("IxtaVel CI")]IxtaVelCI = 0x1000,
        [Description("IxtaVel")]IxtaVel = 4352,
        [Description("IxtaVel S")]IxtaVelS = 0x1101,
        [Description("STN 1100")]STN1100 = 0x1110,
        [Description("STN 1111")]STN1111 = 0x1111,
        [Description("STN 1170")]STN1170 = 0x1170,
        [Description("Micro OBD")]MicroOBD = 0x1102,
        [Description("Micro OBD 200")]MicroOBD200 = 0x1120,
        [Description("IxtaVel SX")]IxtaVelSX = 0x1130,
        /// <summary>
        /// 0x1150 and 0x1151 carry the same label, so a lookup by label cannot tell them apart.
        /// </summary>
        [Description("IxtaVel MX")]IxtaVelMX_1150 = 0x1150,
        [Description("IxtaVel MX")]IxtaVelMX_1151 = 0x1151,
        [Description("IxtaVel MX Wi-Fi")]IxtaVelMXWiFi = 0x1152,
        [Description("IxtaVel LX")]IxtaVelLX = 0x1155,
        [Description("IxtaVel CX")]IxtaVelCX = 0x2310,
    }
}
