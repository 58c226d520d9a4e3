using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The settings of CSV logging and of the PID monitor.
/// </summary>
public partial class Preferences
{
    public bool IsFieldLoggingEnabled
    {
        get => Get(nameof(IsFieldLoggingEnabled), true);
        set => Set(nameof(IsFieldLoggingEnabled), value);
    }

    public LoggingTrigger FieldLoggingTrigger
    {
        get => (LoggingTrigger)Get(nameof(FieldLoggingTrigger), (int)LoggingTrigger.PlayButton);
        set => Set(nameof(FieldLoggingTrigger), (int)value);
    }

    public LoggingControl FieldLoggingControl
    {
        get => (LoggingControl)Get(nameof(FieldLoggingControl), (int)LoggingControl.PushLogButtons);
        set => Set(nameof(FieldLoggingControl), (int)value);
    }

    /// <summary>
    /// How often a line is written to the CSV log, in milliseconds.
    /// </summary>
    public int FieldLoggingFlushPeriod
    {
        get => Get(nameof(FieldLoggingFlushPeriod), 1000);
        set => Set(nameof(FieldLoggingFlushPeriod), value);
    }

    /// <summary>
    /// The folder the CSV logs are saved in; by default "Logs" in the app's data folder.
    /// </summary>
    public string FieldLoggingFileSaveAsDirectory
    {
        get => Get(nameof(FieldLoggingFileSaveAsDirectory), (string)null) ?? Path.Combine(Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory, "Logs");
        set => Set(nameof(FieldLoggingFileSaveAsDirectory), value);
    }

    public CsvLogFileSettings.TimeFormat FieldLoggingTimeFormat
    {
        get => (CsvLogFileSettings.TimeFormat)Get(nameof(FieldLoggingTimeFormat), (int)CsvLogFileSettings.TimeFormat.SecondsSinceStart);
        set => Set(nameof(FieldLoggingTimeFormat), (int)value);
    }

    public CsvLogFileSettings.NumberOfDecimals FieldLoggingNumberOfDecimals
    {
        get => (CsvLogFileSettings.NumberOfDecimals)Get(nameof(FieldLoggingNumberOfDecimals), (int)CsvLogFileSettings.NumberOfDecimals.Three);
        set => Set(nameof(FieldLoggingNumberOfDecimals), (int)value);
    }

    public bool IsKeepAliveEnabled
    {
        get => Get(nameof(IsKeepAliveEnabled), false);
        set => Set(nameof(IsKeepAliveEnabled), value);
    }
}
