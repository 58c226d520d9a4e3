/*
 * Numbers the Toyota data formats. Values skip 14, 17, 18 and 20 through 23, so a cast such as
 * (ToyotaDataType)14 yields an unnamed value that Enum.IsDefined rejects.
 */
namespace WelmeBex.Enhanced.Toyota.Tables
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum ToyotaDataType
    {
        Unusable = 0,
        PatternData = 1,
        DecimalData = 2,
        HexadecimalData = 3,
        ASCII = 4,
        DTC = 5,
        IlluminanceCalculation = 6,
        Signed10BitData = 7,
        Signed12BitData = 8,
        Unsigned10BitData = 9,
        Signed8BitData = 10,
        Signed10BitData2 = 11,
        Unusable2 = 12,
        MinMaxPattern = 13,

        Date = 15,
        Time1 = 16,

        Time2 = 19,
        SpecialConversionIllumniation = 24
    }
}
