namespace WelmeBex.Utilities.Logging.Csv;

/// <summary>
/// How the lines of a CSV log are written.
/// </summary>
public static class CsvLogFileSettings
{
    /// <summary>
    /// What the time column holds.
    /// </summary>
    public enum TimeFormat
    {
        SecondsSinceStart,
        TimeOfDay,
    }

    /// <summary>
    /// The decimals each value is rounded to.
    /// </summary>
    public enum NumberOfDecimals
    {
        None,
        One,
        Two,
        Three,
    }
}
