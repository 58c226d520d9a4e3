using System;
using System.Collections.Generic;

namespace WelmeBex.Core.Extensions;

/// <summary>
/// Values as the screens and files write them.
/// </summary>
public static class TextExtensions
{
    /// <summary>
    /// Two hex digits, upper case: 0x2A is "2A".
    /// </summary>
    public static string ToHexString(this byte value) => WelmeBex.OBD2.Utilities.FormatAsHex(value);

    /// <summary>
    /// The items separated by commas: "a, b, c".
    /// </summary>
    public static string ToCSV(this IEnumerable<string> items) => items.JoinItemsWith(", ");

    public static string JoinItemsWith(this IEnumerable<string> items, string separator) => string.Join(separator, items);

    /// <summary>
    /// An enum value by its name, as XML holds it.
    /// </summary>
    public static string ToXmlString(this Enum value) => value.ToString();
}
