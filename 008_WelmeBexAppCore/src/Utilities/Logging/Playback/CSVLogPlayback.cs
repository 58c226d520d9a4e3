using WelmeBex.OBD2.ECU;
using WelmeBex.Utilities.Logging.Csv;

namespace WelmeBex.Utilities.Logging.Playback;

public enum PlaybackState
{
    Stopped,
    Playing,
    Paused,
    FastForward,
    Completed,
}

/// <summary>
/// Plays a CSV log back row after row, at the pace its times were logged at, sped up by the speed
/// ratio; a pause keeps the position, a stop returns to the start.
/// </summary>
public class CSVLogPlayback(CSVLog log)
{
    private readonly object stateLock = new();
    private CancellationTokenSource playing;
    private int rowNo;
    private bool notifyingOfTransitions = true;

    public PlaybackState State { get; private set; } = PlaybackState.Stopped;

    public CSVLog Log => log;

    public double SpeedRatio { get; set; } = 1;

    public double PlaybackSpeed => SpeedRatio;

    public const double TicksPerMillisecond = TimeSpan.TicksPerMillisecond;

    /// <summary>
    /// The milliseconds left to play at the current speed.
    /// </summary>
    public double PlaybackDuration => log.Count == 0 ? 0 : (log.TimeOf(log.Count - 1) - log.TimeOf(Math.Min(rowNo, log.Count - 1))) * 1000 / Ratio;

    public event EventHandler<PlaybackStateEventArgs> PlaybackStateChanged;

    public event EventHandler<CSVDataPlaybackFrameEventArgs> PlaybackFrameProcessed;

    public void Play()
    {
        CancellationToken token;
        lock (stateLock)
        {
            if (State == PlaybackState.Playing)
                return;

            if (State == PlaybackState.FastForward)
                playing.Cancel();

            if (State == PlaybackState.Completed)
                rowNo = 0;

            playing = new CancellationTokenSource();
            token = playing.Token;
            SetState(PlaybackState.Playing);
        }

        _ = Task.Run(() => PlayAsync(token));
    }

    private const double FastForwardRatio = 4;

    private double Ratio => State == PlaybackState.FastForward ? SpeedRatio * FastForwardRatio : SpeedRatio;

    /// <summary>
    /// Plays on at four times the speed, until played again.
    /// </summary>
    public void FastForward()
    {
        lock (stateLock)
        {
            if (State is not (PlaybackState.Playing or PlaybackState.Paused))
                return;

            if (State == PlaybackState.Paused)
                _ = Task.Run(() => PlayAsync((playing = new CancellationTokenSource()).Token));
            SetState(PlaybackState.FastForward);
        }
    }

    public void Pause()
    {
        lock (stateLock)
        {
            if (State is not (PlaybackState.Playing or PlaybackState.FastForward))
                return;

            playing.Cancel();
            SetState(PlaybackState.Paused);
        }
    }

    public void Stop()
    {
        lock (stateLock)
        {
            playing?.Cancel();
            rowNo = 0;
            SetState(PlaybackState.Stopped);
        }
    }

    /// <summary>
    /// Until <see cref="ResumeNotifyingOfTransitions"/>, state changes raise no PlaybackStateChanged.
    /// </summary>
    public void HaltNotifyingOfTransitions() => notifyingOfTransitions = false;

    public void ResumeNotifyingOfTransitions() => notifyingOfTransitions = true;

    /// <summary>
    /// Moves the playback the rows forward, or back when negative, within the log.
    /// </summary>
    public void Step(int rows)
    {
        lock (stateLock)
            rowNo = Math.Clamp(rowNo + rows, 0, Math.Max(0, log.Count - 1));
    }

    private async Task PlayAsync(CancellationToken token)
    {
        try
        {
            while (rowNo < log.Count && !token.IsCancellationRequested)
            {
                PlaybackFrameProcessed?.Invoke(this, new CSVDataPlaybackFrameEventArgs(rowNo, log.LatLonOf(rowNo)));
                if (++rowNo < log.Count)
                    await Task.Delay(TimeSpan.FromSeconds(Math.Max(0, log.TimeOf(rowNo) - log.TimeOf(rowNo - 1)) / Ratio), token);
            }
        }
        catch (OperationCanceledException)
        {
            return;
        }

        lock (stateLock)
        {
            if (!token.IsCancellationRequested)
                SetState(PlaybackState.Completed);
        }
    }

    private void SetState(PlaybackState state)
    {
        State = state;
        if (notifyingOfTransitions)
            PlaybackStateChanged?.Invoke(this, new PlaybackStateEventArgs(state) { PlaybackPercentage = log.Count == 0 ? 0 : 100.0 * rowNo / log.Count });
    }
}

public class PlaybackStateEventArgs(PlaybackState playbackState) : EventArgs
{
    public PlaybackState PlaybackState { get; } = playbackState;

    /// <summary>
    /// The share of the rows played, in percent.
    /// </summary>
    public double PlaybackPercentage { get; init; }
}

/// <summary>
/// The row played and the position logged with it.
/// </summary>
public class CSVDataPlaybackFrameEventArgs(int rowNo, LatLon gpsLocation) : EventArgs
{
    public int RowNo { get; } = rowNo;

    public LatLon GpsLocation { get; } = gpsLocation;
}
