/*
 * Data type codes from Unsigned 0 through ASCII 5, numbered explicitly so that reordering the
 * lines keeps each value; every DescriptionAttribute text equals its member name.
 */
using System.ComponentModel;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MitsubishiDataType : int
    {
        [DescriptionAttribute("Unsigned")]
        Unsigned = 0,

        [DescriptionAttribute("Signed")]
        Signed = 1,

        [DescriptionAttribute("TwosComplement")]
        TwosComplement = 2,

        [DescriptionAttribute("BCD")]
        BCD = 3,

        [DescriptionAttribute("Hex")]
        Hex = 4,

        [DescriptionAttribute("ASCII")]
        ASCII = 5
    }
}
