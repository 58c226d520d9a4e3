using System;

namespace WelmeBex.Enhanced.Common.Utilities;

/// <summary>
/// Turns raw response bytes into a numeric reading.
/// </summary>
internal delegate double ValueConverter(ReadOnlySpan<byte> data);

/// <summary>
/// Reads the raw number that a parameter's location describes in a response.
/// </summary>
internal static class RawValue
{
    /// <summary>
    /// Takes byteCount bytes from byteIndex (big-endian unless littleEndian), keeps the bits from
    /// leastSignificantBit to mostSignificantBit (all when mostSignificantBit is negative) and
    /// sign-extends them when signed.
    /// </summary>
    internal static long Read(ReadOnlySpan<byte> data, int byteIndex, int byteCount, int leastSignificantBit = 0, int mostSignificantBit = -1, bool signed = false, bool littleEndian = false)
    {
        long raw = 0;
        for (var i = 0; i < byteCount && byteIndex + i < data.Length; i++)
        {
            var b = data[littleEndian ? byteIndex + byteCount - 1 - i : byteIndex + i];
            raw = (raw << 8) | b;
        }

        if (mostSignificantBit < 0)
        {
            mostSignificantBit = byteCount * 8 - 1;
        }

        var width = mostSignificantBit - leastSignificantBit + 1;
        raw = (raw >> leastSignificantBit) & (width >= 64 ? -1L : (1L << width) - 1);
        if (signed && width < 64 && (raw & (1L << (width - 1))) != 0)
        {
            raw -= 1L << width;
        }

        return raw;
    }
}
