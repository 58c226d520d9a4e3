using System.Globalization;
using WelmeBex.OBD2.Units;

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

    /// <summary>
    /// Deletes the data log at the path; false when it can't be deleted.
    /// </summary>
    public static bool LogFileDelete(this string filePath) => filePath.CsvLogDeleteAsync().Result;

    /// <summary>
    /// The number the text holds (invariant culture), or 0.
    /// </summary>
    public static double ToDouble(this string text) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0.0;

    /// <summary>
    /// Kilometres shown in the unit, one decimal and the unit's name.
    /// </summary>
    public static string ToDistanceString(this double? kilometers, Unit unit) => kilometers is double value ? $"{unit.ConvertFromMetric(value):0.0} {unit.Name}" : string.Empty;
}
