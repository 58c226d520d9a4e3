namespace WelmeBex.WebServices;

/// <summary>
/// Stands in for the string protection of the shipped build, which is not rebuilt here: the
/// text is handed on as it is stored, still encoded, and nothing decodes it.
/// </summary>
internal static class EncodedText
{
    internal static string DecodeText(string encodedText, string key) => encodedText;
}
