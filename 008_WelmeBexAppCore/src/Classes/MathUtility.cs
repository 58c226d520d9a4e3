/*
 * Tells whether text parses as a floating-point number in the current culture.
 */
using System.Globalization;

namespace WelmeBex.AppCore.Classes;

public static class MathUtility
{
    public static bool IsNumeric(string? text) => double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out _);
}
