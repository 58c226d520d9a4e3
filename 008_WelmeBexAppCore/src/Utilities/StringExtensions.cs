namespace WelmeBex.Utilities;

public static class StringExtensions
{
    /// <summary>
    /// The text's lines that hold more than white space, trimmed.
    /// </summary>
    public static IEnumerable<string> ToLines(this string text) =>
        (text ?? string.Empty).Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0);
}
