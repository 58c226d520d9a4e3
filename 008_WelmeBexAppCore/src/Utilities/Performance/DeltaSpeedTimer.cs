using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Utilities.Performance;

public enum PerformanceTimerStatus
{
    Unavailable,
    Ready,
    /// <summary>
    /// Started; waits for the vehicle to stand still and pull away.
    /// </summary>
    Waiting,
    MeasuringPerformance,
    RunInProgress = MeasuringPerformance,
    PerformanceComplete,
}

/// <summary>
/// Times a run from a standstill over the vehicle speed the PID monitor reads: started, it waits
/// for the vehicle to stand still, starts the clock at the last standstill once it pulls away, and
/// tells the elapsed time until the run is ended or aborted. Reaching 60 mph is announced. Given
/// its speed thresholds, it times the run from its start speed and announces its finish speed.
/// </summary>
public class DeltaSpeedTimer : IReadPIDs
{
    private const double FinishSpeedKph = 96.5606;
    private readonly IPIDMonitor pidMonitor;
    private readonly TimeSpan updateInterval;
    private readonly object statusLock = new();
    private Timer updateTimer;
    private DateTime? lastStandstill;
    private DateTime runStart;
    private double startSpeedKph;
    private double finishSpeedKph = FinishSpeedKph;

    public DeltaSpeedTimer(IPIDMonitor pidMonitor)
        : this(TimeSpan.FromMilliseconds(100), pidMonitor)
    {
    }

    protected DeltaSpeedTimer(TimeSpan updateInterval, IPIDMonitor pidMonitor)
    {
        this.updateInterval = updateInterval;
        this.pidMonitor = pidMonitor;
    }

    public PerformanceTimerStatus Status { get; private set; } = PerformanceTimerStatus.Ready;

    public bool IsReady => Status == PerformanceTimerStatus.Ready;

    public bool IsRunning => Status is PerformanceTimerStatus.Waiting or PerformanceTimerStatus.MeasuringPerformance;

    /// <summary>
    /// The vehicle speed while the timer runs.
    /// </summary>
    public PID[] RequiredPIDs => IsRunning ? [PID.SAE.VehicleSpeed] : [];

    public event EventHandler RequiredPIDsChanged;

    public event EventHandler<PerformanceTimerStatusEventArgs> PerformanceTimerStatusUpdated;

    public event EventHandler RunStarted;

    public event EventHandler<ElapsedTimeEventArgs> TimerUpdated;

    public event EventHandler<ThresholdReachedEventArgs> SpeedThresholdReached;

    public event EventHandler<RunCompletedEventArgs> RunCompleted;

    /// <summary>
    /// The test whose speeds the timer reads again on <see cref="UpdateSpeedThresholds"/>.
    /// </summary>
    public Func<DeltaSpeedTestSection> SpeedThresholdsSource { get; set; }

    public void UpdateSpeedThresholds()
    {
        if (SpeedThresholdsSource?.Invoke() is { } test)
            (startSpeedKph, finishSpeedKph) = (test.StartSpeedKph, test.FinishSpeedKph);
    }

    public void Start()
    {
        lock (statusLock)
        {
            if (IsRunning)
                return;

            lastStandstill = null;
            SetStatus(PerformanceTimerStatus.Waiting);
        }

        pidMonitor.NewPIDResponseArrived += PidMonitor_NewPIDResponseArrived;
        RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        _ = pidMonitor.StartAsync(PollingMode.None, this);
    }

    /// <summary>
    /// Ends the run successfully, its time being <paramref name="currentTime"/> seconds.
    /// </summary>
    public void End(double currentTime)
    {
        if (Finish(PerformanceTimerStatus.PerformanceComplete))
            RunCompleted?.Invoke(this, new RunCompletedEventArgs(true, new CalculatedRun(currentTime), null));
    }

    public void Abort() => Abort(null);

    protected void Abort(Exception exception)
    {
        if (Finish(PerformanceTimerStatus.Ready))
            RunCompleted?.Invoke(this, new RunCompletedEventArgs(false, null, exception));
    }

    /// <summary>
    /// The vehicle stands still; a run will start from here.
    /// </summary>
    protected virtual void OnStandstill()
    {
    }

    /// <summary>
    /// A speed read during the run, <paramref name="elapsedSeconds"/> after its start.
    /// </summary>
    protected virtual void OnRunSpeedRead(PIDResponse speed, DateTime runStart, double elapsedSeconds)
    {
    }

    private bool Finish(PerformanceTimerStatus status)
    {
        lock (statusLock)
        {
            if (!IsRunning)
                return false;

            updateTimer?.Dispose();
            updateTimer = null;
            SetStatus(status);
        }

        pidMonitor.NewPIDResponseArrived -= PidMonitor_NewPIDResponseArrived;
        RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        return true;
    }

    private void SetStatus(PerformanceTimerStatus status)
    {
        Status = status;
        PerformanceTimerStatusUpdated?.Invoke(this, new PerformanceTimerStatusEventArgs(status));
    }

    private void PidMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        if (e.PIDResponse is not PIDResponse speed || speed.PID != PID.SAE.VehicleSpeed)
            return;

        if (Status == PerformanceTimerStatus.Waiting)
        {
            if (speed.ValueMetric <= startSpeedKph)
            {
                lastStandstill = speed.Time;
                OnStandstill();
                return;
            }

            if (lastStandstill == null)
                return;

            lock (statusLock)
            {
                if (Status != PerformanceTimerStatus.Waiting)
                    return;

                runStart = lastStandstill.Value;
                SetStatus(PerformanceTimerStatus.MeasuringPerformance);
                updateTimer = new Timer(_ => TimerUpdated?.Invoke(this, new ElapsedTimeEventArgs(DateTime.Now - runStart)), null, TimeSpan.Zero, updateInterval);
            }

            RunStarted?.Invoke(this, EventArgs.Empty);
        }

        if (Status != PerformanceTimerStatus.MeasuringPerformance)
            return;

        var elapsedSeconds = (speed.Time - runStart).TotalSeconds;
        OnRunSpeedRead(speed, runStart, elapsedSeconds);

        if (Status == PerformanceTimerStatus.MeasuringPerformance && speed.ValueMetric >= finishSpeedKph)
            SpeedThresholdReached?.Invoke(this, new ThresholdReachedEventArgs(elapsedSeconds));
    }
}

public class PerformanceTimerStatusEventArgs(PerformanceTimerStatus status) : EventArgs
{
    public PerformanceTimerStatus PerformanceTimeStatus { get; } = status;
}

public class ElapsedTimeEventArgs(TimeSpan elapsedTime) : EventArgs
{
    public TimeSpan ElapsedTime { get; } = elapsedTime;

    /// <summary>
    /// The elapsed time in seconds.
    /// </summary>
    public double CurrentTime => ElapsedTime.TotalSeconds;
}

/// <summary>
/// A threshold reached <see cref="CurrentTime"/> seconds into the run; for a distance, the
/// distance in feet.
/// </summary>
public class ThresholdReachedEventArgs(double currentTime, double distance = 0) : EventArgs
{
    public double CurrentTime { get; } = currentTime;

    public string Time => CurrentTime.ToString("F2");

    public double Distance { get; } = distance;
}

/// <summary>
/// The time of a run, in seconds.
/// </summary>
public record CalculatedRun(double Formatted);

public class RunCompletedEventArgs(bool runWasSuccessful, CalculatedRun calculatedRun, Exception abortionException) : EventArgs
{
    public bool RunWasSuccessful { get; } = runWasSuccessful;

    public CalculatedRun CalculatedRun { get; } = calculatedRun;

    /// <summary>
    /// Why the run was aborted; null when the user aborted it.
    /// </summary>
    public Exception AbortionException { get; } = abortionException;

    public string RunAbortedErrorString => AbortionException?.Message;
}
