namespace WelmeBex.Utilities.Extensions;

/// <summary>
/// Helpers of the log details: dates shown and a CSV log deleted.
/// </summary>
public static class LogExtensions
{
    public static string ToShortDateAndTimeString(this DateTime dateTime) => $"{dateTime.ToShortDateString()} {dateTime.ToShortTimeString()}";

    /// <summary>
    /// Deletes the CSV log at the path; false when it can't be deleted.
    /// </summary>
    public static Task<bool> CsvLogDeleteAsync(this string filePath)
    {
        try
        {
            File.Delete(filePath);
            return Task.FromResult(!File.Exists(filePath));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            return Task.FromResult(false);
        }
    }
}
