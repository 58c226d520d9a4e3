using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// Data logging into the adapter's own data log files (.OCT): their format is read or written
/// nowhere in this program, so a data log can't be started here and none is ever running.
/// </summary>
public class DataLoggingManager : IDataLoggingManager
{
    public bool IsLogging => false;

    public event EventHandler IsLoggingChanged { add { } remove { } }

    public bool CanStopLogging => false;

    public string ManualLoggingVehicleID => null;

    public Task<LoggingManager.StartLoggingResult> StartLoggingAsync(bool showPidsToLogDialog, bool showConnectingConfiguringScanToolDialog, bool throwOnError) =>
        throwOnError ? throw NotSupported() : Task.FromResult(LoggingManager.StartLoggingResult.CantCreateLogFile);

    public Task StartLogging(bool debugLogRecordingEnabled) => Task.FromException(NotSupported());

    public Task StopLogging() => Task.CompletedTask;

    public Task BeginLoggingManualBackgroundLoggerAsync(VehicleLog vehicleLog, PID[] pids) => Task.FromException(NotSupported());

    public Task EndLoggingManualBackgroundLoggerAsync(VehicleLog vehicleLog) => Task.CompletedTask;

    private static NotSupportedException NotSupported() => new("The adapter's data log format is not known to this program; use CSV logging.");
}
