/*
 * Lists the OBD2 bus protocols with display text: a long Description and a ShortDescription label
 * for each concrete protocol, and a resource-based description for Automatic.
 */
using System.ComponentModel;
using WelmeBex.Resources;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(ApplyToMembers = false, Exclude = false)]
    public enum CommunicationProtocol
    {
        /// <summary>
        /// Automatic is 0, so it is also the default value, and its text comes from a resource key
        /// rather than a fixed string.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Automatic)]
        Automatic = 0,
        [Description("SAE J1850 PWM (41.6 Kbaud)")]
        [ShortDescription("SAE J1850 PWM")]
        SAEJ1850PWM = 1,
        [Description("SAE J1850 VPW (10.4 Kbaud)")]
        [ShortDescription("SAE J1850 VPW")]
        SAEJ1850VPW = 2,
        [Description("ISO 9141-2 (5 baud init, 10.4 Kbaud)")]
        [ShortDescription("ISO 9141-2")]
        ISO9141_2 = 3,
        [Description("ISO 14230-4 KWP (5 baud init, 10.4 Kbaud)")]
        [ShortDescription("ISO 14230-4 KWP")]
        ISO14230_4KWP = 4,
        /// <summary>
        /// Short labels are not unique: both ISO 14230-4 members share one label, as do each pair
        /// of CAN members at the same speed, so a short label cannot be mapped back to a single
        /// protocol.
        /// </summary>
        [Description("ISO 14230-4 KWP (fast init, 10.4 Kbaud)")]
        [ShortDescription("ISO 14230-4 KWP")]
        ISO14230_4KWP_FAST = 5,
        [Description("ISO 15765-4 CAN (11 bit ID, 500 Kbaud)")]
        [ShortDescription("HS-CAN")]
        ISO15765_4CAN_11_500 = 6,
        [Description("ISO 15765-4 CAN (29 bit ID, 500 Kbaud)")]
        [ShortDescription("HS-CAN")]
        ISO15765_4CAN_29_500 = 7,
        [Description("ISO 15765-4 CAN (11 bit ID, 250 Kbaud)")]
        [ShortDescription("HS-CAN (Accessory)")]
        ISO15765_4CAN_11_250 = 8,
        [Description("ISO 15765-4 CAN (29 bit ID, 250 Kbaud)")]
        [ShortDescription("HS-CAN (Accessory)")]
        ISO15765_4CAN_29_250 = 9,
        [Description("SAE J1939 CAN (29 bit ID, 250 Kbaud)")]
        [ShortDescription("SAE J1939 CAN")]
        SAEJ1939_CAN_29_250 = 10,
        [Description("USER1 CAN (11 bit ID, 125 Kbaud)")]
        [ShortDescription("USER1 CAN")]
        USER1_CAN = 11,
        [Description("USER2 CAN (11 bit ID, 50 Kbaud)")]
        [ShortDescription("USER2 CAN")]
        USER2_CAN = 12,
        /// <summary>
        /// Numbering jumps from 12 to 83 here, so any loop over a contiguous numeric range from 0
        /// to 12 does not reach the two MS-CAN members.
        /// </summary>
        [Description("MS-CAN")]
        [ShortDescription("MS-CAN")]
        MS_CAN_11 = 83,
        [Description("MS-CAN 29")]
        [ShortDescription("MS-CAN 29")]
        MS_CAN_29 = 84
    }
}
