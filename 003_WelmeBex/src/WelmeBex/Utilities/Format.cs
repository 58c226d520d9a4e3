namespace WelmeBex.Utilities;

/// <summary>
/// Text formatting shared by the library.
/// </summary>
internal static class Format
{
    /// <summary>
    /// The first letter upper case and the rest lower case, such as "Ford" for "FORD".
    /// </summary>
    internal static string Capitalize(string text) =>
        string.IsNullOrEmpty(text) ? text : char.ToUpperInvariant(text[0]) + text.Substring(1).ToLowerInvariant();
}
