namespace WelmeBex.Utilities;

public static class StringExtensions
{
    /// <summary>
    /// Whole-number text clamped to the range; other text is kept as it is.
    /// </summary>
    public static string LimitRange(this string text, int minimum, int maximum) =>
        int.TryParse(text, out int value) ? Math.Clamp(value, minimum, maximum).ToString() : text;
}
