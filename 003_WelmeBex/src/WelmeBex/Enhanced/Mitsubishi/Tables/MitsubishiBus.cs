/*
 * Bus codes 0 to 4 with bus-name descriptions; Default, at 0, is what an unset value reads as.
 */
using System.ComponentModel;
#pragma warning disable CA1416 // Validate platform compatibility

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MitsubishiBus : int
    {
        /// <summary>
        /// Default and FCA_CAN_C share the same description, so a lookup from that text cannot tell
        /// them apart.
        /// </summary>
        [DescriptionAttribute("FCA_CAN_C")]
        Default = 0,

        [DescriptionAttribute("FCA_CAN_C")]
        FCA_CAN_C = 1,

        [DescriptionAttribute("FCA_CAN_D")]
        FCA_CAN_D = 2,

        [DescriptionAttribute("FCA_CAN_B")]
        FCA_CAN_B = 3,

        [DescriptionAttribute("FCA_CAN_B_C")]
        FCA_CAN_B_C = 4
    }
}
