using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Resources;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mvvm.ViewModels.Logs.DataLogging;

public partial class DataLoggingViewModel : DataLoggingPlaybackViewModel
{
    private readonly LoggingManager loggingManager;
    private readonly IDataLoggingManager dataLoggingManager;
    private readonly IMainThreadService mainThreadService;
    private readonly INavigationService navigationService;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IDialogService dialogService;

    public DataLoggingViewModel(ScanTool scanTool, IPIDMonitor pidMonitor, IErrorService errorService, IMainThreadService mainThreadService,
        LoggingManager loggingManager, IDataLoggingManager dataLoggingManager, INavigationService navigationService,
        IVehicleManagementService vehicleManagementService, IDialogService dialogService)
        : base(scanTool, pidMonitor, errorService, mainThreadService)
    {
        this.loggingManager = loggingManager;
        this.dataLoggingManager = dataLoggingManager;
        this.mainThreadService = mainThreadService;
        this.navigationService = navigationService;
        this.vehicleManagementService = vehicleManagementService;
        this.dialogService = dialogService;
        loggingManager.IsLoggingCsvChanged += this.LoggingManagerOnIsLoggingActiveChanged;
        loggingManager.IsLoggingCsvChanged += this.LoggingManagerOnCanStartOrStopLoggingChanged;
        dataLoggingManager.IsLoggingChanged += this.DataLoggingManagerOnIsLoggingActiveChanged;
        dataLoggingManager.IsLoggingChanged += this.DataLoggingManagerOnCanStartOrStopLoggingChanged;
    }

    public bool IsDataLoggingActive => this.dataLoggingManager.IsLogging;

    private bool CanStartDataLogging => this.scanTool.CanLog && this.scanTool.DataListFileExists &&
                                        this.loggingManager.CanStartLogging && !this.scanTool.IsLogging;

    private bool CanStopDataLogging => this.scanTool.CanLog && this.dataLoggingManager.CanStopLogging &&
                                   this.scanTool.IsLogging;

    public bool CanStartOrStopDataLogging => !this.scanTool.DataListFileExists || this.CanStartDataLogging || this.CanStopDataLogging;

    public bool IsCsvLoggingActive => this.loggingManager.IsLoggingCsv;

    public bool IsCsvLoggingAvailable
    {
        get => this.scanTool.CanLog && this.loggingManager.IsActive;
    }

    public bool CanStartOrStopCsvLogging => this.scanTool.CanLog && IsCsvLoggingAvailable &&
                                            (this.loggingManager.CanStartLogging || this.loggingManager.CanStopLogging);

    private void LoggingManagerOnIsLoggingActiveChanged(object sender, EventArgs eventArgs)
    {
        this.OnPropertyChanged(nameof(this.IsCsvLoggingActive));
        this.StartOrStopDataLoggingCommand.NotifyCanExecuteChanged();
    }

    private void LoggingManagerOnCanStartOrStopLoggingChanged(object sender, EventArgs eventArgs)
    {
        this.OnPropertyChanged(nameof(this.IsCsvLoggingAvailable));
        this.StartOrStopDataLoggingCommand.NotifyCanExecuteChanged();
        this.StartOrStopCsvLoggingCommand.NotifyCanExecuteChanged();
    }

    private void DataLoggingManagerOnIsLoggingActiveChanged(object sender, EventArgs eventArgs)
    {
        this.OnPropertyChanged(nameof(this.IsDataLoggingActive));
        this.StartOrStopDataLoggingCommand.NotifyCanExecuteChanged();
    }

    private void DataLoggingManagerOnCanStartOrStopLoggingChanged(object sender, EventArgs eventArgs)
    {
        this.StartOrStopDataLoggingCommand.NotifyCanExecuteChanged();
    }

    [RelayCommand(CanExecute = nameof(CanStartOrStopDataLogging))]
    async Task StartOrStopDataLoggingAsync()
    {
        if (!this.scanTool.DataListFileExists)
        {
            var result = await this.dialogService.DisplayMessage(CommonStrings.FeaturePremiumOnly, ">>>");

            if (result == ChoiceResult.Affirmative)
                await this.navigationService.Settings.OpenPurchaseExtrasPageAsync();
            return;    
        }

        try
        {
            if (this.CanStartDataLogging)
            {
                var versionInfo = await this.scanTool.ReadVersionInfoAsync();
                
                var loggingModuleInfo = new LoggingModuleInfo
                {
                    VIN = this.vehicleManagementService.ActiveVehicle?.VIN ?? string.Empty,
                    FirmwareInfo = versionInfo.FirmwareVersion.ToBasicString(),
                    HardwareInfo = versionInfo.HardwareVersion.ToBasicString(),
                    WiFiInfo = versionInfo.WiFiVersion.ToBasicString(),
                    BluetoothInfo = versionInfo.BluetoothVersion.ToBasicString(),
                };

                var debugLogRecordingEnabled = false;

                #if DEBUG
                debugLogRecordingEnabled = true;
                #endif

                await this.dataLoggingManager.StartLogging(debugLogRecordingEnabled);
                
                if (debugLogRecordingEnabled)
                    DebugLogger.BuildInstance().ActivateRecording();
            }
            else if (this.CanStopDataLogging)
            {
                await this.dataLoggingManager.StopLogging();
                
                DebugLogger.BuildInstance().DisableRecording();
            }
        }
        catch (Exception ex)
        {
            this.errorService.HandleError(this, ex, true);
        }
    }

    [RelayCommand(CanExecute = nameof(CanStartOrStopCsvLogging))]
    async Task StartOrStopCsvLoggingAsync()
    {
        if (this.loggingManager.CanStartLogging)
        {
            await this.loggingManager.StartLoggingAsync();
        }
        else if (this.loggingManager.CanStopLogging)
        {
            await this.loggingManager.StopLoggingAsync();

            await this.mainThreadService.PostOnMainThreadAsync(async () =>
            {
                const string message = "Your log has been saved.\n\nWhat would you like to do with it?";

                var result = await this.dialogService.DisplayMessage(message, "Email", "Delete");

                switch (result)
                {
                    case ChoiceResult.Negative:
                        this.dialogService.ShowToast("Log deleted", FontAwesomeIcons.TrashCan);
                        break;

                    case ChoiceResult.Affirmative:
                        break;
                }
            });
        }
    }
}
