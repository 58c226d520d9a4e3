/*
 * Turns the state changes of a CSV log playback into bindable flags and display values. The
 * playback stream lives on the PID monitor, so anything else using that monitor shares it. A
 * subclass subscribes PlaybackOnRecordedPlaybackChanged to the stream; that handler sets the Can*
 * flags, progress and remaining time, then re-raises the event as RecordedPlaybackChanged.
 * Separately, responses from the PID monitor refresh PlaybackSpeed, and subclasses override the
 * OnCan*Changed hooks to react when a flag really changes.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging.Playback;

namespace WelmeBex.Mvvm.ViewModels.Logs.DataLogging;

public class DataLoggingPlaybackObserver : ObservableViewModel
{
    protected readonly ScanTool scanTool;
    protected readonly IPIDMonitor pidMonitor;
    protected readonly IErrorService errorService;

    private bool canStart;
    private bool canResume;
    private bool canStop;
    private bool canPause;
    private bool canFastForward;
    private bool isFastForwardOn;
    private bool isPlaybackActive;
    private string playbackTimeRemaining;
    private double playbackProgress;
    private int playbackSpeed;

    public DataLoggingPlaybackObserver(ScanTool scanTool, IPIDMonitor pidMonitor, IErrorService errorService)
    {
        this.scanTool = scanTool;
        this.pidMonitor = pidMonitor;
        this.errorService = errorService;

        // Subscribed for the object's lifetime; the handler reads the monitor's current stream on
        // each response, so it works with whichever stream is set later.
        this.pidMonitor.NewPIDResponseArrived += this.PidMonitorOnNewPIDResponseArrived;

        // Shows 00:00:00 before any playback event arrives.
        this.PlaybackTimeRemaining = $"Time remaining: {TimeSpan.Zero:hh\\:mm\\:ss}";
    }

    public bool CanStart
    {
        get => this.canStart;
        [ExcludeFromCodeCoverage] set
        {
            // SetProperty returns true only when the value differs, so the hook runs once per real
            // change and not on every state event.
            if (this.SetProperty(ref this.canStart, value))
                this.OnCanStartChanged();
        }
    }

    public bool CanResume
    {
        get => this.canResume;
        [ExcludeFromCodeCoverage] set
        {
            if (this.SetProperty(ref this.canResume, value))
                this.OnCanResumeChanged();
        }
    }

    public bool CanStop
    {
        get => this.canStop;
        [ExcludeFromCodeCoverage] set
        {
            if (this.SetProperty(ref this.canStop, value))
                this.OnCanStopChanged();
        }
    }

    public bool CanPause
    {
        get => this.canPause;
        [ExcludeFromCodeCoverage] set
        {
            if (this.SetProperty(ref this.canPause, value))
                this.OnCanPauseChanged();
        }
    }

    public bool CanFastForward
    {
        get => this.canFastForward;
        [ExcludeFromCodeCoverage] set
        {
            if (this.SetProperty(ref this.canFastForward, value))
                this.OnCanFastForwardChanged();
        }
    }

    public bool IsFastForwardOn
    {
        get => this.isFastForwardOn;
        [ExcludeFromCodeCoverage] set => this.SetProperty(ref this.isFastForwardOn, value);
    }

    public bool IsPlaybackActive
    {
        get => this.isPlaybackActive;
        [ExcludeFromCodeCoverage] private set => this.SetProperty(ref this.isPlaybackActive, value);
    }

    public string PlaybackTimeRemaining
    {
        get => this.playbackTimeRemaining;
        [ExcludeFromCodeCoverage] private set => this.SetProperty(ref this.playbackTimeRemaining, value);
    }

    public double PlaybackProgress
    {
        get => this.playbackProgress;
        [ExcludeFromCodeCoverage] private set => this.SetProperty(ref this.playbackProgress, value);
    }

    public int PlaybackSpeed
    {
        get => this.playbackSpeed;
        [ExcludeFromCodeCoverage] private set => this.SetProperty(ref this.playbackSpeed, value);
    }

    /// <summary>
    /// The log being played, or null: the PID monitor's, which hands on its values.
    /// </summary>
    protected CSVLogPlayback PlaybackDataStream { get => this.pidMonitor.PlaybackDataStream; set => this.pidMonitor.PlaybackDataStream = value; }

    public event EventHandler<PlaybackStateEventArgs> RecordedPlaybackChanged;

    /// <summary>
    /// Empty hooks that a subclass overrides to refresh the commands whose CanExecute reads the
    /// matching flag.
    /// </summary>
    protected virtual void OnCanStartChanged()
    {
    }

    protected virtual void OnCanResumeChanged()
    {
    }

    protected virtual void OnCanStopChanged()
    {
    }

    protected virtual void OnCanPauseChanged()
    {
    }

    protected virtual void OnCanFastForwardChanged()
    {
    }

    /// <summary>
    /// Maps one state to all six flags. For example, Paused gives CanResume, CanStop and
    /// CanFastForward true and CanStart, CanPause and IsFastForwardOn false; Stopped and Completed
    /// enable only CanStart.
    /// </summary>
    private void UpdatePlaybackActionStates(PlaybackState playbackState)
    {
        this.CanStart = playbackState is PlaybackState.Stopped or PlaybackState.Completed;
        this.CanResume = playbackState == PlaybackState.Paused;
        this.CanStop = playbackState is PlaybackState.Playing or PlaybackState.FastForward or PlaybackState.Paused;
        this.CanPause = playbackState is PlaybackState.Playing or PlaybackState.FastForward;
        this.CanFastForward = playbackState is PlaybackState.Playing or PlaybackState.Paused;
        this.IsFastForwardOn = playbackState == PlaybackState.FastForward;
    }

    protected void PlaybackOnRecordedPlaybackChanged(object sender,
        PlaybackStateEventArgs recordedDataPlayBackEventArgs)
    {
        // Events from any sender other than a CSVLogPlayback are ignored, so no flag changes for
        // them.
        if (sender is not CSVLogPlayback playback)
            return;

        this.UpdatePlaybackActionStates(playback.State);

        // Active covers a paused log as well as a running one; Stopped and Completed count as
        // inactive.
        this.IsPlaybackActive = playback.State is PlaybackState.Playing or PlaybackState.FastForward or PlaybackState.Paused;

        // PlaybackDuration is taken as milliseconds, turned into ticks, rounded to whole seconds
        // and clamped at zero so the label never shows a negative span; 3725 seconds would read
        // 01:02:05.
        var timeRemaining = TimeSpan.FromTicks((long)(playback.PlaybackDuration * CSVLogPlayback.TicksPerMillisecond)).RoundToSeconds();

        if (timeRemaining < TimeSpan.Zero)
            timeRemaining = TimeSpan.Zero;

        this.PlaybackTimeRemaining = $"Time remaining: {timeRemaining:hh\\:mm\\:ss}";

        // Progress comes from the event arguments rather than the playback object. The event is
        // re-raised with this observer as sender only after every property above is set, so
        // listeners see the updated values.
        this.PlaybackProgress = recordedDataPlayBackEventArgs.PlaybackPercentage;
        this.RecordedPlaybackChanged?.Invoke(this, recordedDataPlayBackEventArgs);
    }

    private void PidMonitorOnNewPIDResponseArrived(object sender, PIDResponseEventArgs pidResponseEventArgs)
    {
        var playback = pidMonitor.PlaybackDataStream;

        // Only the RPM response refreshes the speed, so it updates once per cycle; it is skipped
        // when no playback stream is set.
        if (pidResponseEventArgs.PIDResponse.PID != PID.SAE.EngineRPM || playback == null)
            return;

        // The cast to int drops any fractional part of the speed.
        this.PlaybackSpeed = (int)playback.PlaybackSpeed;
    }
}
