/*
 * Application protocol codes: None 0, KWP2000 1 and UDS 2, each with DescriptionAttribute text
 * equal to its member name.
 */
using System.ComponentModel;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MitsubishiApplicationProtocol : int
    {
        [DescriptionAttribute("None")]
        None = 0,

        [DescriptionAttribute("KWP2000")]
        KWP2000 = 1,

        [DescriptionAttribute("UDS")]
        UDS = 2
    }
}
