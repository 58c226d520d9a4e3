/*
 * Drives playback of a recorded CSV log through commands whose CanExecute reads the flags kept by
 * the base observer. StartPlayback loads a file into a new stream on the shared PID monitor and
 * wires its state events to the base handler. Each overridden hook then re-evaluates the one
 * command tied to the flag that changed.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Playback;

namespace WelmeBex.Mvvm.ViewModels.Logs.DataLogging;

public partial class DataLoggingPlaybackViewModel : DataLoggingPlaybackObserver
{
    private readonly IMainThreadService mainThreadService;
    private string loadedLogFile;

    public DataLoggingPlaybackViewModel(ScanTool scanTool, IPIDMonitor pidMonitor, IErrorService errorService, IMainThreadService mainThreadService)
        : base(scanTool, pidMonitor, errorService)
    {
        this.mainThreadService = mainThreadService;
        // Registers this instance in a static slot, so the most recently constructed player is the
        // one found there.
        LogFilePlayerViewModel.Player = this;
    }

    /// <summary>
    /// The CSV log being played, or null.
    /// </summary>
    public string LoadedLogFile
    {
        get => this.loadedLogFile;
        private set => this.SetProperty(ref this.loadedLogFile, value);
    }

    /// <summary>
    /// Reads the CSV log and plays it from its start.
    /// </summary>
    public async Task StartPlayback(string datalogFilePath)
    {
        try
        {
            // Any stream already set is stopped before it is replaced; if reading the new file
            // throws, the old stopped stream stays set and the error is shown.
            this.PlaybackDataStream?.Stop();
            this.PlaybackDataStream = new CSVLogPlayback(await CSVLog.FromLogFile(datalogFilePath, null));
            // Subscribed before Play so that the first state change already updates the flags and
            // commands.
            this.PlaybackDataStream.PlaybackStateChanged += this.PlaybackOnRecordedPlaybackChanged;
            this.LoadedLogFile = datalogFilePath;

            this.PlaybackDataStream.Play();
        }
        catch (Exception e)
        {
            await this.errorService.ShowError(e);
        }
    }

    [RelayCommand(CanExecute = nameof(CanStop))]
    private void StopPlayback()
    {
        this.PlaybackDataStream?.Stop();
        this.LoadedLogFile = null;
    }

    [RelayCommand(CanExecute = nameof(CanPause))]
    private void PausePlayback()
    {
        this.PlaybackDataStream?.Pause();
    }

    [RelayCommand(CanExecute = nameof(CanFastForward))]
    private void FastForwardPlayback()
    {
        this.PlaybackDataStream?.FastForward();
    }

    [RelayCommand(CanExecute = nameof(CanResume))]
    private async Task ResumePlaybackAsync()
    {
        try
        {
            // The resume runs only from Paused. Pause is called with transition notifications
            // halted, and notifications are back on before the 750 ms delay, so the following Play
            // is reported.
            this.PlaybackDataStream.HaltNotifyingOfTransitions();

            this.PlaybackDataStream.Pause();

            this.PlaybackDataStream.ResumeNotifyingOfTransitions();

            await Task.Delay(750);

            this.PlaybackDataStream.Play();
        }
        catch (Exception e)
        {
            this.errorService.HandleError(this, e, true);
        }
    }

    protected override void OnCanResumeChanged()
    {
        this.ResumePlaybackCommand.NotifyCanExecuteChanged();
    }

    protected override void OnCanStopChanged()
    {
        this.StopPlaybackCommand.NotifyCanExecuteChanged();
    }

    protected override void OnCanPauseChanged()
    {
        this.PausePlaybackCommand.NotifyCanExecuteChanged();
    }

    protected override void OnCanFastForwardChanged()
    {
        this.FastForwardPlaybackCommand.NotifyCanExecuteChanged();
    }
}
