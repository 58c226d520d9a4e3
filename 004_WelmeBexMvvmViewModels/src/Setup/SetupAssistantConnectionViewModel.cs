using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Resources;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantConnectionViewModel : NextSequencerViewModel, ICanNavigate
{
    private readonly ScanTool scanTool;
    private readonly Preferences preferences;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IAppPlatformSettingsService appPlatformSettingsService;
    private readonly SetupAssistantResult setupAssistantResult;
    private readonly InterfaceCommunicationType interfaceCommunicationType;
    private ConnectionVerificationState connectionVerificationState;
    private readonly ObservableCollection<ConnectionInstruction> instructions = [];
    private string connectButtonText = SetupAssistantMessages.ConnectionConnectButtonText;
    private readonly ConnectionStatusModel adapterConnectionStatus;
    private readonly ConnectionStatusModel vehicleConnectionStatus;
    private bool canNavigateFrom;
    private bool isContactSupportVisible;

    /// <summary>
    /// The adapter is the one chosen on the adapter selection page, kept in the preferences.
    /// </summary>
    public SetupAssistantConnectionViewModel(ScanTool scanTool, Preferences preferences, SetupAssistantResult setupAssistantResult, INavigationService navigationService,
        IDialogService dialogService, IAppPlatformSettingsService appPlatformSettingsService, IMainThreadService mainThreadService, IErrorService errorService)
        : base(mainThreadService, errorService)
    {
        this.scanTool = scanTool;
        this.preferences = preferences;
        this.setupAssistantResult = setupAssistantResult;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.appPlatformSettingsService = appPlatformSettingsService;
        interfaceCommunicationType = preferences.InterfaceCommunicationType;
        adapterConnectionStatus = new ConnectionStatusModel(SetupAssistantMessages.AdapterConnectionName, dialogService, appPlatformSettingsService, errorService);
        vehicleConnectionStatus = new ConnectionStatusModel(SetupAssistantMessages.VehicleConnectionName, dialogService, appPlatformSettingsService, errorService);

        if (interfaceCommunicationType == InterfaceCommunicationType.Wifi)
        {
            instructions.Add(new ConnectionInstruction
            {
                Instruction = WiFiInstructionsText,
                CanPerformAction = true,
                ActionName = PerformWiFiInstructionActionName,
                OnActionAsync = () => { appPlatformSettingsService.ShowSettingsUI(); return Task.CompletedTask; }
            });
        }
    }

    protected override bool CanGoNext => CanNavigateFrom;

    public ObservableCollection<ConnectionInstruction> Instructions => instructions;

    public string ConnectButtonText
    {
        get => connectButtonText;
        set => SetProperty(ref connectButtonText, value);
    }

    private static string WiFiInstructionsText
    {
        get
        {
            return $@"1.  Inside link to wifi network like normal with pin code.

2.  Then inside the app open up settings from home ""gear icon"".

3.  Now select Test Connection from the 3 vertical dots and then click Connect.";
        }
    }

    private static string PerformWiFiInstructionActionName
    {
        get
        {
            return "Open App Settings";
        }
    }

    public ConnectionStatusModel AdapterConnectionStatus => adapterConnectionStatus;

    public ConnectionStatusModel VehicleConnectionStatus => vehicleConnectionStatus;

    public bool CanNavigateFrom
    {
        get => canNavigateFrom;
        private set
        {
            SetProperty(ref canNavigateFrom, value);
            NextCommand.NotifyCanExecuteChanged();
        }
    }

    public bool IsContactSupportVisible
    {
        get => isContactSupportVisible;
        private set => SetProperty(ref isContactSupportVisible, value);
    }

    private void setState(ConnectionVerificationState state)
    {
        connectionVerificationState = state;
    }

    /// <summary>
    /// Tests the connection to the adapter and then to the vehicle, each row showing its outcome;
    /// once a run has ended with issues, the button closes the assistant.
    /// </summary>
    [RelayCommand]
    private async Task connect()
    {
        // Once a run has ended with issues, the button acts as Close: it leaves the assistant
        // without asking for a restart and does not start a new scan.
        if (connectionVerificationState == ConnectionVerificationState.ScanCompleteWithIssues)
        {
            setupAssistantResult.ConnectedSuccessfully = false;
            await navigationService.PopModalAsync();
            return;
        }

        // Both rows are reset to scanning; the vehicle row's result follows the adapter's.
        setState(ConnectionVerificationState.ReadyToScan);
        AdapterConnectionStatus.State = ConnectionVerificationState.ReadyToScan;
        VehicleConnectionStatus.State = ConnectionVerificationState.ReadyToScan;
        Instructions.Clear();
        Instructions.Add(new ConnectionInstruction { Instruction = SetupAssistantMessages.ConnectionScanningInProgressMessage });

        Task onResult(ConnectionStatusModel status, ConnectionTestResult result)
        {
            status.State = result.DidConnect ? ConnectionVerificationState.ScanSuccess : ConnectionVerificationState.ScanNoSuccess;

            if (result.Error != null)
            {
                status.SetFailure(result.Error, interfaceCommunicationType);
            }

            Instructions.Add(ConnectionInstruction.Convert(status));
            return Task.CompletedTask;
        }

        var connectionTestResult = await scanTool.Connection.TestConnectionAsync(interfaceCommunicationType, preferences.ConnectionSettings,
            result => onResult(AdapterConnectionStatus, result), result => onResult(VehicleConnectionStatus, result));
        Instructions.RemoveAt(0);

        if (connectionTestResult.VehicleResult.DidConnect)
        {
            setState(ConnectionVerificationState.ScanSuccess);
            ConnectButtonText = SetupAssistantMessages.ConnectionSuccessButtonText;
            CanNavigateFrom = true;
            setupAssistantResult.ConnectedSuccessfully = true;
        }
        else
        {
            setFailedState(connectionTestResult.VehicleResult.Error?.Message);
        }
    }

    [RelayCommand]
    private async Task contactSupport()
    {
        IsContactSupportVisible = true;
        await navigationService.View.OpenSetupAssistantContactSupportAsync(interfaceCommunicationType, AdapterConnectionStatus.State == ConnectionVerificationState.ScanSuccess);
        IsContactSupportVisible = false;
    }

    /// <summary>
    /// The details argument is not used here; every failure path ends in the same Close state, and
    /// navigation is blocked.
    /// </summary>
    private void setFailedState(string details)
    {
        setState(ConnectionVerificationState.ScanCompleteWithIssues);
        ConnectButtonText = SetupAssistantMessages.ConnectionCloseButtonText;
        CanNavigateFrom = false;
        setupAssistantResult.ConnectedSuccessfully = false;
    }
}
