using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Hardware;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Communication;

namespace WelmeBex.Mvvm.ViewModels.Logs.DataLogging;

public partial class DataLoggingPlaybackViewModel : DataLoggingPlaybackObserver
{
    private readonly IMainThreadService mainThreadService;

    public void StartPlayback(string datalogFilePath)
    {
        try
        {
            // Subscribed before Connect so the playback connection profile is added during this
            // connect; the handler removes itself after one use.
            this.scanTool.BeforeConnecting += this.ScanToolOnBeforeConnecting;

            // The file path and the Playback connection type must both be set before Connect,
            // which reads them.
            this.scanTool.DataListFilePathOverride = datalogFilePath;
                
            this.scanTool.ConnectionType = ConnectionType.Playback;

            this.scanTool.Connect();
        }
        catch (Exception e)
        {
            this.errorService.HandleError(this, e, true);
        }
    }

    [RelayCommand(CanExecute = nameof(CanStop))]
    private void StopPlayback()
    {
        this.scanTool.DisconnectWithClientRequest();
    }

    [RelayCommand(CanExecute = nameof(CanPause))]
    private void PausePlayback()
    {
        this.scanTool.PausePlayback();
    }

    [RelayCommand(CanExecute = nameof(CanFastForward))]
    private void FastForwardPlayback()
    {
        this.scanTool.FastForwardPlayback();
    }

    [RelayCommand(CanExecute = nameof(CanResume))]
    private async Task ResumePlaybackAsync()
    {
        try
        {
            // Transitions are muted during the disconnect, so the stop does not reach the UI as a
            // normal stopped state before reconnecting.
            this.scanTool.HaltNotifyingOfTransitions();

            await this.scanTool.Disconnect();

            this.scanTool.ResumeNotifyingOfTransitions();

            // Gives the disconnect a fixed 750 ms to settle before the reconnect resumes playback.
            await Task.Delay(750);

            this.scanTool.Connect();
        }
        catch (Exception e)
        {
            this.errorService.HandleError(this, e, true);
        }
    }

    /// <summary>
    /// These overrides refresh each command's CanExecute whenever its matching flag flips.
    /// Otherwise the buttons keep their stale enabled state.
    /// </summary>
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

    private void ScanToolOnBeforeConnecting(object sender, BeforeConnectingEventArgs beforeConnectingEventArgs)
    {
        // Unsubscribes first so later connections, which are not playback, do not get the ELM327
        // profile added.
        this.scanTool.BeforeConnecting -= this.ScanToolOnBeforeConnecting;

        var connectionProfile = new ELM327ConnectionProfile();

        beforeConnectingEventArgs.ConnectionProfiles.Add(connectionProfile);
    }
}
