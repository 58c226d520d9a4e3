using System;
using System.Linq;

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

    /// <summary>
    /// Takes size bytes from bytePosition, keeps the bits of the mask (all when there is none),
    /// shifts them down by bitOffset and sign-extends them over the kept bits when signed.
    /// </summary>
    internal static long ReadMasked(ReadOnlySpan<byte> data, int bytePosition, int size, byte[] mask, int bitOffset, bool signed, bool littleEndian = false)
    {
        var bytes = data.Slice(Math.Min(bytePosition, data.Length), Math.Max(0, Math.Min(size, data.Length - bytePosition))).ToArray();
        for (var i = 0; mask != null && i < bytes.Length && i < mask.Length; i++)
        {
            bytes[i] &= mask[i];
        }

        var raw = Read(bytes, 0, bytes.Length, littleEndian: littleEndian) >> bitOffset;
        var width = mask == null ? bytes.Length * 8 - bitOffset : mask.Take(bytes.Length).Sum(m => System.Numerics.BitOperations.PopCount(m));
        if (signed && width is > 0 and < 64 && (raw & (1L << (width - 1))) != 0)
        {
            raw -= 1L << width;
        }

        return raw;
    }
}
