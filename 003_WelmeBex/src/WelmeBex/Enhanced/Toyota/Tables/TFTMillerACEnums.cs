/*
 * Defines the enumerations for Toyota customization items: the region, whether to read the current
 * value, when to display the item, and whether bytes or bits are supported.
 */
using System;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// As a Flags enum, values combine by bitwise OR: NorthAmerica | Europe is 3, and None (0)
    /// means no region.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    [Flags]
    public enum ToyotaRegion
    {
        None = 0x00,
        NorthAmerica = 0x01,
        Europe = 0x02
    }

    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum CustomizationReadValueType
    {
        DoNotReadCurrentValue = 0x00,
        ReadCurrentValue = 0x01
    }
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum CustomizationDisplayType
    {
        DisplayOnlyWhenSupported = 0x00,
        AlwaysDisplay = 0x01,
        NeverDisplay = 0x02
    }
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum CustomizationBitSupportType
    {
        OnlyByteSupport = 0x00,
        ByteAndBitSupport = 0x01,
        OnlyBitSupport = 0x02
    }
}
