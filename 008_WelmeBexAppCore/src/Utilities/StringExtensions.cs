namespace WelmeBex.Utilities;

public static class StringExtensions
{
    /// <summary>
    /// The text's lines that hold more than white space, trimmed.
    /// </summary>
    public static IEnumerable<string> ToLines(this string text) =>
        (text ?? string.Empty).Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0);

    /// <summary>
    /// Whole-number text clamped to the range; other text is kept as it is.
    /// </summary>
    public static string LimitRange(this string text, int minimum, int maximum) =>
        int.TryParse(text, out int value) ? Math.Clamp(value, minimum, maximum).ToString() : text;

    public static bool IsNullOrEmpty(this string text) => string.IsNullOrEmpty(text);

    /// <summary>
    /// The model years offered for a vehicle, newest first: from 1996, when OBD-II came in, to the
    /// next year, and the year given where it is another.
    /// </summary>
    public static List<string> GetYearOptions(this string year)
    {
        var years = Enumerable.Range(1996, DateTime.Now.Year - 1994).Reverse().Select(y => y.ToString()).ToList();
        if (int.TryParse(year, out _) && !years.Contains(year))
            years.Add(year);
        return years;
    }

    /// <summary>
    /// PascalCase words set apart: "MilesPerHour" becomes "Miles Per Hour".
    /// </summary>
    public static string SpacesAwayFromPascalCaps(this string text) =>
        string.Concat(text.Select((c, i) => i > 0 && char.IsUpper(c) && char.IsLower(text[i - 1]) ? $" {c}" : c.ToString()));
}
