namespace WelmeBex.Utilities.Core;

/// <summary>
/// The date and time as a text shows them.
/// </summary>
public static class DateTimeFormats
{
    /// <summary>
    /// Fills the {Date} and {Time} tags with the date and time now.
    /// </summary>
    public static string PopulateDateAndTimeTags(string text) =>
        text.Replace("{Date}", DateTime.Now.ToShortDateString()).Replace("{Time}", DateTime.Now.ToShortTimeString());
}
