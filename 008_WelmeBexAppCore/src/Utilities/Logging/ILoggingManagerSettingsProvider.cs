using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// The settings CSV logging runs with.
/// </summary>
public interface ILoggingManagerSettingsProvider
{
    bool IsEnabled { get; }

    LoggingTrigger Trigger { get; }

    LoggingControl Control { get; }

    /// <summary>
    /// How often a line is written, in milliseconds.
    /// </summary>
    int SampleTime { get; }

    string LogfileDirectory { get; }

    Csv.CsvLogFileSettings.TimeFormat TimeFormat => Csv.CsvLogFileSettings.TimeFormat.SecondsSinceStart;

    Csv.CsvLogFileSettings.NumberOfDecimals NumberOfDecimals => Csv.CsvLogFileSettings.NumberOfDecimals.Three;

    bool IsLogfileDirectoryAvailable { get; }

    /// <summary>
    /// The vehicle whose folder the logs go to.
    /// </summary>
    Vehicle Vehicle { get; }
}
