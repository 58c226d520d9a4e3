/*
 * Codes start at 1, so 0 matches no member, and HSCAN_11's description reads HSCAN.
 */
using System.ComponentModel;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MitsubishiHardwareProtocol : int
    {
        [DescriptionAttribute("DDL2")]
        DDL2 = 1,

        [DescriptionAttribute("HSCAN")]
        HSCAN_11 = 2
    }
}
