/*
 * Drives the setup assistant's connection-test page. For most adapters, Connect checks
 * connectivity, lists adapter and vehicle rows from two ConnectionStatusModel instances, and runs
 * the scan tool's test with one callback per stage that rebuilds the rows. The outcome goes into
 * the shared SetupAssistantResult. For Wi-Fi, the constructor starts a guided flow that links the
 * interface, opens the port and tests, replacing the rows at each step.
 * connectionVerificationState decides what Connect does next, and CanNavigateFrom gates Next.
 * Closing contact support restarts the Wi-Fi flow.
 */
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Resources;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantConnectionViewModel : NextSequencerViewModel, ICanNavigate
{
    private readonly IScanToolHelperService scanToolHelperService;
    private readonly Preferences preferences;
    private readonly ApplicationSettings applicationSettings;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IAppInformationService appInformationService;
    private readonly INetworkConnectivityService networkConnectivityService;
    private readonly IDeviceDisplayService deviceDisplayService;
    /// <summary>
    /// Shared with the rest of the assistant; this page writes whether the adapter and vehicle
    /// connected, whether the app should restart and which follow-up action applies.
    /// </summary>
    private readonly SetupAssistantResult setupAssistantResult;
    /// <summary>
    /// Read once from the preferences at construction, so later preference changes do not reach
    /// this page.
    /// </summary>
    private readonly InterfaceCommunicationType interfaceCommunicationType;
    /// <summary>
    /// Not observable; connect reads it to turn the button into a close action after a scan with
    /// issues.
    /// </summary>
    private ConnectionVerificationState connectionVerificationState;
    private readonly ObservableCollection<ConnectionInstruction> instructions = [];
    /// <summary>
    /// The caption follows the state: the connect text at first, the success text after a vehicle
    /// connection, and the close text after a failure.
    /// </summary>
    private string connectButtonText = SetupAssistantMessages.ConnectionConnectButtonText;
    private readonly ConnectionStatusModel adapterConnectionStatus;
    private readonly ConnectionStatusModel vehicleConnectionStatus;
    private bool canNavigateFrom;
    private bool isContactSupportVisible;

    /// <summary>
    /// The adapter is the one chosen on the adapter selection page, kept in the preferences; a
    /// Wi-Fi adapter starts with the guided Wi-Fi setup.
    /// </summary>
    public SetupAssistantConnectionViewModel(IScanToolHelperService scanToolHelperService, Preferences preferences, ApplicationSettings applicationSettings, SetupAssistantResult setupAssistantResult,
        INavigationService navigationService, IDialogService dialogService, IAppInformationService appInformationService, INetworkConnectivityService networkConnectivityService,
        IDeviceDisplayService deviceDisplayService, IAppPlatformSettingsService appPlatformSettingsService, IMainThreadService mainThreadService, IErrorService errorService)
        : base(mainThreadService, errorService)
    {
        this.scanToolHelperService = scanToolHelperService;
        this.preferences = preferences;
        this.applicationSettings = applicationSettings;
        this.setupAssistantResult = setupAssistantResult;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.appInformationService = appInformationService;
        this.networkConnectivityService = networkConnectivityService;
        this.deviceDisplayService = deviceDisplayService;
        interfaceCommunicationType = preferences.InterfaceCommunicationType;
        adapterConnectionStatus = new ConnectionStatusModel(SetupAssistantMessages.AdapterConnectionName, dialogService, appPlatformSettingsService, errorService);
        vehicleConnectionStatus = new ConnectionStatusModel(SetupAssistantMessages.VehicleConnectionName, dialogService, appPlatformSettingsService, errorService);

        if (interfaceCommunicationType == InterfaceCommunicationType.Wifi)
        {
            setupAssistantResult.NextActionType = SetupAssistantNextActionType.WiFi;
            // The constructor cannot await, so the Wi-Fi flow is started and left running;
            // construction returns before it finishes.
            _ = wifi();
        }
    }

    /// <summary>
    /// The base class uses this for Next; it becomes true only on a successful or semi-successful
    /// connection.
    /// </summary>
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
            // Verbatim string: the line breaks inside the literal are part of the shown text, and
            // each doubled quote yields one quote mark.
            return $@"1.  Inside link to wifi network like normal with pin code.

2.  Then inside the app open up settings from home ""gear icon"".

3.  Now select Test Connection from the 3 vertical dots and then click Connect.";
        }
    }

    private static string PerformWiFiInstructionActionName
    {
        get
        {
            // Only WinUI gets "Open Settings"; every other platform reads "Open App Settings".
            return DeviceInfo.Current.Platform switch
            {
                var platform when platform == DevicePlatform.WinUI => "Open Settings",
                _ => "Open App Settings",
            };
        }
    }

    public ConnectionStatusModel AdapterConnectionStatus => adapterConnectionStatus;

    public ConnectionStatusModel VehicleConnectionStatus => vehicleConnectionStatus;

    public bool CanNavigateFrom
    {
        get => canNavigateFrom;
        private set
        {
            // NextCommand is notified even when the value is unchanged, so its CanExecute is
            // re-queried on every assignment.
            SetProperty(ref canNavigateFrom, value);
            NextCommand.NotifyCanExecuteChanged();
        }
    }

    public bool IsContactSupportVisible
    {
        get => isContactSupportVisible;
        private set => SetProperty(ref isContactSupportVisible, value);
    }

    /// <summary>
    /// Records the page state only; the visuals come from the status models.
    /// </summary>
    private void setState(ConnectionVerificationState state)
    {
        connectionVerificationState = state;
    }

    [RelayCommand]
    private async Task connect()
    {
        // With no network the user gets an alert and nothing else changes, so Connect can simply
        // be pressed again.
        if (await networkConnectivityService.GetConnectivityStateAsync() == NetworkConnectivityState.Disconnected)
        {
            await dialogService.DisplayOKAlert(SetupAssistantMessages.ConnectionConnectErrorTitle, SetupAssistantMessages.ConnectionConnectErrorMessage);

            return;
        }

        // After a scan with issues the button reads as Close, so a second press ends the assistant
        // instead of rescanning.
        if (connectionVerificationState == ConnectionVerificationState.ScanCompleteWithIssues)
        {
            setupAssistantResult.ShouldRestartApp = false;
            await navigationService.PopModalAsync();
            return;
        }

        setState(ConnectionVerificationState.ReadyToScan);

        // Both rows are rebuilt from the status models, and only the adapter row is made
        // actionable before the test runs.
        var adapterInstruction = ConnectionInstruction.Convert(AdapterConnectionStatus);
        adapterInstruction.CanPerformAction = true;

        var vehicleInstruction = ConnectionInstruction.Convert(VehicleConnectionStatus);
        vehicleInstruction.CanPerformAction = false;

        Instructions.Clear();
        Instructions.Add(adapterInstruction);
        Instructions.Add(vehicleInstruction);

        // The adapter is tested, then the vehicle; each row shows its outcome as it comes.
        Task onResult(ConnectionStatusModel status, WelmeBex.OBD2.ConnectionTestResult result)
        {
            // A stage counts as success only on DidConnect; the error is handled separately, so a
            // connected stage that also reports an error keeps the success image but takes the
            // error as its details.
            status.State = result.DidConnect ? ConnectionVerificationState.ScanSuccess : ConnectionVerificationState.ScanNoSuccess;

            if (result.Error != null)
            {
                status.SetFailure(result.Error, interfaceCommunicationType);
            }

            // The rows are replaced rather than updated because Convert reads the text once; the
            // new rows keep the default CanPerformAction of false.
            Instructions.Clear();
            Instructions.Add(ConnectionInstruction.Convert(AdapterConnectionStatus));
            Instructions.Add(ConnectionInstruction.Convert(VehicleConnectionStatus));
            // All the work here is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        // The first callback routes the adapter stage to the adapter row, the second the vehicle
        // stage to the vehicle row.
        var connectionTestResult = await scanToolHelperService.ScanTool.Connection.TestConnectionAsync(interfaceCommunicationType, preferences.ConnectionSettings,
            result => onResult(AdapterConnectionStatus, result), result => onResult(VehicleConnectionStatus, result));
        // Recorded whatever the vehicle outcome; it is passed on when contact support opens.
        setupAssistantResult.DidConnectToAdapter = connectionTestResult.InterfaceResult.DidConnect;

        // Page success hinges on the vehicle stage alone, so an adapter connection without a
        // vehicle still ends in the failed state.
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
        async Task closeRequestedEventHandler()
        {
            // The support overlay is hidden before any follow-up, so the restarted Wi-Fi rows show
            // on the page.
            IsContactSupportVisible = false;
            await Task.Delay(100);

            // Only the Wi-Fi path has a follow-up; for other types closing support leaves the page
            // as it was.
            switch (setupAssistantResult.NextActionType)
            {
                case SetupAssistantNextActionType.WiFi:
                    await wifi();
                    break;
            }
        }

        // Support is shown over the assistant; its closing is the close request.
        IsContactSupportVisible = true;
        // Passes the interface type and the recorded adapter result, which the support page puts
        // into its e-mail subject.
        await navigationService.View.OpenSetupAssistantContactSupportAsync(interfaceCommunicationType, setupAssistantResult.DidConnectToAdapter);
        await closeRequestedEventHandler();
    }

    /// <summary>
    /// Marks the scan as finished with issues: Connect becomes Close, Next stays disabled, and the
    /// result records no restart and no successful connection.
    /// </summary>
    private void setFailedState(string details)
    {
        setState(ConnectionVerificationState.ScanCompleteWithIssues);
        ConnectButtonText = SetupAssistantMessages.ConnectionCloseButtonText;
        CanNavigateFrom = false;
        setupAssistantResult.ShouldRestartApp = false;
        setupAssistantResult.ConnectedSuccessfully = false;
    }

    /// <summary>
    /// Guided Wi-Fi setup in three local steps. link shows the Wi-Fi settings dialog and then
    /// offers the link action. linkAsync turns Wi-Fi on if needed and links the interface.
    /// connectToPort opens the port and runs the test. Each step replaces the rows, so only the
    /// current step is listed.
    /// </summary>
    private async Task wifi()
    {
        async Task link(string instruction)
        {
            // A failed or cancelled dialog ends the flow in the failed state, after which Connect
            // closes the assistant.
            var success = await deviceDisplayService.ShowWiFiSettingsDialogAsync();

            if (!success)
            {
                setFailedState(SetupAssistantMessages.ConnectionNoWiFi);
                return;
            }

            ConnectButtonText = SetupAssistantMessages.ConnectionConnectButtonText;

            // Same text as before, but its action now runs linkAsync, the next step.
            var adapterInstruction = new ConnectionInstruction
            {
                Instruction = instruction,
                CanPerformAction = true,
                ActionName = PerformWiFiInstructionActionName,
                OnActionAsync = linkAsync
            };

            Instructions.Clear();
            Instructions.Add(adapterInstruction);
        }

        async Task connectToPort()
        {
            // The port is opened synchronously; on failure the flow ends in the failed state and
            // the rows stay as they were.
            var success = scanToolHelperService.Open(InterfaceCommunicationType.Wifi);

            if (!success)
            {
                setFailedState(SetupAssistantMessages.ConnectionNoPort);
                return;
            }

            // The vehicle model shows its scanning visuals before the test starts.
            VehicleConnectionStatus.State = ConnectionVerificationState.ReadyToScan;

            // This row's action points back to connectToPort, but it is shown disabled while the
            // scan runs.
            var vehicleInstruction = new ConnectionInstruction
            {
                Instruction = SetupAssistantMessages.ConnectionScanningInProgressMessage,
                CanPerformAction = false,
                ActionName = PerformWiFiInstructionActionName,
                OnActionAsync = connectToPort
            };

            Instructions.Clear();
            Instructions.Add(vehicleInstruction);

            // The outcome is judged by IsConnected and by matching Message against known resource
            // strings, so the branches below depend on those exact texts.
            var connectionTestResult = await scanToolHelperService.BeginTestAsync();

            // A semi-success message still lets the user move on, but ConnectedSuccessfully
            // records only a full connection.
            if (connectionTestResult.IsConnected || connectionTestResult.Message == SetupAssistantMessages.ConnectionVehicleScanSemiSuccessMessage)
            {
                setState(ConnectionVerificationState.ScanSuccess);

                ConnectButtonText = SetupAssistantMessages.ConnectionSuccessButtonText;

                CanNavigateFrom = true;
                setupAssistantResult.ShouldRestartApp = false;
                setupAssistantResult.ConnectedSuccessfully = connectionTestResult.IsConnected;

                VehicleConnectionStatus.State = ConnectionVerificationState.ScanSuccess;

                vehicleInstruction = ConnectionInstruction.Convert(VehicleConnectionStatus);

                Instructions.Clear();
                Instructions.Add(vehicleInstruction);
            }
            else if (connectionTestResult.Message == SetupAssistantMessages.ConnectionConnectedNoSSID)
            {
                // Connected without a network name: page and vehicle row return to ready with the
                // animated image, and Next is left as it was.
                setState(ConnectionVerificationState.ReadyToScan);

                VehicleConnectionStatus.State = ConnectionVerificationState.ReadyToScan;

                vehicleInstruction = ConnectionInstruction.Convert(VehicleConnectionStatus);

                Instructions.Clear();
                Instructions.Add(vehicleInstruction);
            }
            else if (connectionTestResult.Message == SetupAssistantMessages.ConnectionConnectedSSIDDenied)
            {
                setState(ConnectionVerificationState.ReadyToScan);

                VehicleConnectionStatus.State = ConnectionVerificationState.ReadyToScan;

                // The refused network-name access becomes a permission exception; SetFailure
                // offers a permission action for it only if it is an UnauthorizedAccessException.
                var failureError = new NetworkLocationPermissionException(interfaceCommunicationType);
                VehicleConnectionStatus.SetFailure(failureError, interfaceCommunicationType);

                vehicleInstruction = ConnectionInstruction.Convert(VehicleConnectionStatus);

                Instructions.Clear();
                Instructions.Add(vehicleInstruction);
            }
            else
            {
                // Any other message is a plain failure: the vehicle row shows the failed image
                // with the message as its details, and the error is logged.
                setState(ConnectionVerificationState.ScanNoSuccess);

                VehicleConnectionStatus.State = ConnectionVerificationState.ScanNoSuccess;

                var failureError = new Exception(connectionTestResult.Message);
                VehicleConnectionStatus.SetFailure(failureError, interfaceCommunicationType);

                vehicleInstruction = ConnectionInstruction.Convert(VehicleConnectionStatus);

                Instructions.Clear();
                Instructions.Add(vehicleInstruction);

                // Logs the test's own exception when there is one, otherwise the wrapped message,
                // tagged with the interface type's name.
                errorService.LogError(connectionTestResult.Exception ?? failureError, interfaceCommunicationType.ToString());
            }
        }

        async Task linkAsync()
        {
            // Wi-Fi is switched on only when it is off, and only after the network-state
            // permission is granted.
            if (!deviceDisplayService.WiFiIsEnabled)
            {
                var status = await Permissions.RequestAsync<Permissions.NetworkState>();

                if (status != PermissionStatus.Granted)
                {
                    setFailedState(SetupAssistantMessages.ConnectionNoWiFi);
                    return;
                }

                deviceDisplayService.EnableWiFi();

                // A fixed 5-second wait follows enabling Wi-Fi, before the link is attempted.
                await Task.Delay(5000);
            }

            // A failed link ends the flow in the failed state; success goes straight on to the
            // port test.
            var success = await scanToolHelperService.LinkInterface(InterfaceCommunicationType.Wifi);

            if (!success)
            {
                setFailedState(SetupAssistantMessages.ConnectionNoLink);
                return;
            }

            await connectToPort();
        }

        // The initial layout shows the setup text with an actionable adapter row and an inactive
        // vehicle row, in place of the rows of an earlier run (the flow starts again after support).
        Instructions.Clear();
        // This row's action runs link, which reopens the Wi-Fi settings dialog before offering the
        // link step.
        var adapterInstruction = new ConnectionInstruction
        {
            Instruction = WiFiInstructionsText,
            CanPerformAction = true,
            ActionName = PerformWiFiInstructionActionName,
            OnActionAsync = async () => await link(WiFiInstructionsText),
        };

        // The vehicle row comes from the status model and stays inactive until the port test.
        var vehicleInstruction = ConnectionInstruction.Convert(VehicleConnectionStatus);
        vehicleInstruction.CanPerformAction = false;

        Instructions.Add(adapterInstruction);
        Instructions.Add(vehicleInstruction);

        // The settings dialog opens right away and its result is not checked here; the row's
        // action repeats it through link.
        await deviceDisplayService.ShowWiFiSettingsDialogAsync();
    }
}
