/*
 * Application protocol codes from None 0 to CANH 6, explicitly numbered so that moving a line
 * keeps its value. Each DescriptionAttribute text matches its member name, and None is the
 * default.
 */
using System.ComponentModel;

namespace WelmeBex.Enhanced.Nissan.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum NissanApplicationProtocol : int
    {
        [DescriptionAttribute("None")]
        None = 0,

        [DescriptionAttribute("CAN1")]
        CAN1 = 1,

        [DescriptionAttribute("CAN2")]
        CAN2 = 2,

        [DescriptionAttribute("CAN3")]
        CAN3 = 3,

        [DescriptionAttribute("CANN")]
        CANN = 4,

        [DescriptionAttribute("UDS")]
        UDS = 5,

        [DescriptionAttribute("CANH")]
        CANH = 6
    }
}
