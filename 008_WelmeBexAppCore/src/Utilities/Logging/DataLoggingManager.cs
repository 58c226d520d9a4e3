using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// Data logging into the adapter's own data log files (.OCT): the adapters this program talks to
/// have no logging module (<see cref="WelmeBex.OBD2.ScanTool.CanLog"/>), so a data log can't be
/// started here and none is ever running.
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

    private static NotSupportedException NotSupported() => new("The adapter has no logging module; use CSV logging.");
}
