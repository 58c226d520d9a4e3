using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities.Logging.Playback;

namespace WelmeBex.Utilities;

/// <summary>
/// Polls the vehicle for the monitored PIDs, one frame after another, while it runs on a connected
/// scan tool, and hands on each value as it arrives.
/// </summary>
public interface IPIDMonitor
{
    PIDMonitorOptions Options { get; }

    /// <summary>
    /// The polling priority the user gave each PID.
    /// </summary>
    FastOrSlowPIDs FastOrSlowPIDs { get; }

    /// <summary>
    /// The monitor is polling a connected vehicle, or a log plays.
    /// </summary>
    bool IsSessionValid { get; }

    PollingMode PollingState { get; }

    event EventHandler SessionStateChanged;

    event EventHandler<PIDResponseEventArgs> NewPIDResponseArrived;

    event EventHandler<PIDFrameCompletedEventArgs> PIDFrameCompleted;

    /// <summary>
    /// A frame was polled: how long it took to refresh every monitored PID.
    /// </summary>
    event EventHandler<PIDMonitorTimingEventArgs> NewPIDTimingAvailable;

    /// <summary>
    /// The log played in place of the vehicle, or null: each row it plays arrives as a frame of
    /// responses.
    /// </summary>
    CSVLogPlayback PlaybackDataStream { get; set; }

    /// <summary>
    /// The log began or ended playing (a paused log still plays).
    /// </summary>
    event EventHandler<BoolChangedEventArgs> IsPlaybackActiveChanged;

    /// <summary>
    /// Starts polling the readers' PIDs.
    /// </summary>
    void Start();

    void Stop();

    /// <summary>
    /// Adds the reader's PIDs and starts polling.
    /// </summary>
    Task StartAsync(PollingMode pollingMode, IReadPIDs reader);

    Task StopAsync();

    /// <summary>
    /// Forgets the reader's PIDs; the polling stops unless another reader still needs PIDs.
    /// </summary>
    Task StopAsync(IReadPIDs reader);

    /// <summary>
    /// Stops polling and forgets the readers.
    /// </summary>
    Task StopEverything();

    /// <summary>
    /// Takes up changes to the readers' PIDs at the next frame.
    /// </summary>
    void UpdateMonitoredPIDs();

    /// <summary>
    /// The dashboard shown needs the first PIDs and no longer the others: those are read, and the
    /// others only while a reader still needs them.
    /// </summary>
    void ReconfigureReadersForDashboardChanges(PID[] requiredPIDs, PID[] allOtherUnusedPIDs);
}

/// <summary>
/// The PIDs the user chose, which a log records (the log reads them).
/// </summary>
public class PIDMonitorOptions
{
    public List<PID> SelectedPids { get; } = [];
}

public class PIDResponseEventArgs(GenericPIDResponse pidResponse) : EventArgs
{
    public GenericPIDResponse PIDResponse { get; } = pidResponse;
}

/// <summary>
/// Every PID of the frame has been read; Responses holds their values in order.
/// </summary>
public class PIDFrameCompletedEventArgs(DateTime time, IReadOnlyList<GenericPIDResponse> responses) : EventArgs
{
    public DateTime Time { get; } = time;

    public IReadOnlyList<GenericPIDResponse> Responses { get; } = responses;
}

public class PIDMonitorTimingEventArgs(double millisecondsToRefreshAllMonitoredPIDs) : EventArgs
{
    public double MillisecondsToRefreshAllMonitoredPIDs { get; } = millisecondsToRefreshAllMonitoredPIDs;
}
