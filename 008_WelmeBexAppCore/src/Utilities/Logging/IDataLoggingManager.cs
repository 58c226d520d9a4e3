using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// Data logging: the adapter records the PIDs into a data log file of its own (.OCT), apart from
/// the app's CSV logs.
/// </summary>
public interface IDataLoggingManager
{
    bool IsLogging { get; }

    event EventHandler IsLoggingChanged;

    bool CanStopLogging { get; }

    /// <summary>
    /// The vehicle whose log was started by hand, or null.
    /// </summary>
    string ManualLoggingVehicleID { get; }

    Task<LoggingManager.StartLoggingResult> StartLoggingAsync(bool showPidsToLogDialog, bool showConnectingConfiguringScanToolDialog, bool throwOnError);

    /// <summary>
    /// Starts the adapter's recording, with its debug log recorded too when asked.
    /// </summary>
    Task StartLogging(bool debugLogRecordingEnabled);

    Task StopLogging();

    Task BeginLoggingManualBackgroundLoggerAsync(VehicleLog vehicleLog, PID[] pids);

    Task EndLoggingManualBackgroundLoggerAsync(VehicleLog vehicleLog);
}
