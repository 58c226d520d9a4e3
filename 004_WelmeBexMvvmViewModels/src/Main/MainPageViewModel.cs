using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Devices;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.AppCore;
using WelmeBex.Resources.Icons;
using WelmeBex.Resources.General;

namespace WelmeBex.Mvvm.ViewModels.Main;

/// <summary>
///   A class that represents the main page view model.
/// </summary>
public abstract partial class MainPageViewModel : ObservableViewModel
{
    private readonly IScanToolHelperService scanToolHelperService;
    protected readonly Preferences preferences;
    protected readonly IDialogService dialogService;
    private readonly IActiveDownloadState activeDownloadState;
    protected readonly IErrorService errorService;
    protected readonly INavigationService navigationService;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IDeviceDisplayService deviceDisplayService;
    protected readonly ICustomerSupportService customerSupportService;
    private readonly IMessenger messenger;
    private readonly ILicenseService licenseService;
    private ICompatibilityService compatibilityService;
    protected readonly LauncherPageManager launcherPageManager;
    private bool isFirstTimeAppearing;
    private readonly HashSet<OperationType> activeOperations = new();
    private bool isInitialized;
    private bool isConnected;
    private string connectActionName;
    private string connectionStatus;
    private string? connectActionImage;
    private bool isOperationInProgress;
    private bool isApplicationInitializing;
    private bool isDebuggingEnabled;

    /// <summary>
    ///   Initializes a new instance of the <see cref="MainPageViewModel" /> class.
    /// </summary>
    /// <param name="scanToolHelperService">The scan tool helper service.</param>
    /// <param name="preferences">The preferences.</param>
    /// <param name="dialogService"></param>
    /// <param name="activeDownloadState"></param>
    /// <param name="errorService">The error service.</param>
    /// <param name="navigationService">The navigation service.</param>'
    /// <param name="vehicleManagementService">The vehicle management service.</param>
    /// <param name="deviceDisplayService">The device display service.</param>
    /// <param name="customerSupportService">The support service.</param>
    /// <param name="messenger">The messenger.</param>
    /// <param name="licenseService">The license service.</param>
    /// <param name="compatibilityService">The compatibility service.</param>
    /// <param name="launcherPageManager"></param>
    public MainPageViewModel(IScanToolHelperService scanToolHelperService,
        Preferences preferences,
        IDialogService dialogService,
        IActiveDownloadState activeDownloadState,
        IErrorService errorService,
        INavigationService navigationService,
        IVehicleManagementService vehicleManagementService,
        IDeviceDisplayService deviceDisplayService,
        ICustomerSupportService customerSupportService,
        IMessenger messenger,
        ILicenseService licenseService,
        ICompatibilityService compatibilityService,
        LauncherPageManager launcherPageManager)
    {
        this.scanToolHelperService = scanToolHelperService;
        this.preferences = preferences;
        this.dialogService = dialogService;
        this.activeDownloadState = activeDownloadState;
        this.errorService = errorService;
        this.navigationService = navigationService;
        this.vehicleManagementService = vehicleManagementService;
        this.deviceDisplayService = deviceDisplayService;
        this.customerSupportService = customerSupportService;
        this.messenger = messenger;
        this.licenseService = licenseService;
        this.compatibilityService = compatibilityService;
        this.launcherPageManager = launcherPageManager;
        isFirstTimeAppearing = true;
        ErrorService = errorService;
        LicenseService = licenseService;

        // Only if the compatibility service is available
        if (this.compatibilityService is not null)
        {
            // Register services to support compatibility
            this.compatibilityService.CheckAdministratorPrivilegesFunc =
                CheckAdministratorPrivilegesAsync;
            this.compatibilityService.CheckComPortPermissionsFunc = CheckComPortPermissionsAsync;
            this.compatibilityService.DisplayJarDownloadDlgFunc = DisplayCompatJarDialog;
            this.compatibilityService.DisplaySerialPortDelayDlgFunc =
                DisplaySerialPortDelayCompatDialog;
            this.compatibilityService.DisplayMessageFunc = DisplayMessage;
        }

        // The lifecycle handler is registered through the default weak reference messenger, not
        // the injected messenger, so the registration does not keep this view model alive.
        WeakReferenceMessenger.Default.Register<AppLifecycleMessage>(this, LifecycleMessageHandler);

        // The adapter chosen elsewhere (the setup assistant, Communications) is named at once, and a
        // page order saved (reordered, or imported) is shown.
        WeakReferenceMessenger.Default.Register<PreferenceChangedMessage>(this, (recipient, message) =>
        {
            if (message.PreferenceKey == nameof(Preferences.InterfaceCommunicationType))
                Communications_InterfaceCommunicationTypeChanged(this, new InterfaceCommunicationTypeEventArgs(preferences.InterfaceCommunicationType));
            if (message.PreferenceKey == nameof(Preferences.IntArrayValue))
                OnPropertyChanged(nameof(AllLauncherItems));
        });

        // Register the action to be performed when a launcher page item is invoked
        launcherPageManager.InvokedAction = async launcherPageItem =>
        {
            await NavigateCommand.ExecuteAsync(launcherPageItem);
        };

        // Register for the page order being changed
        launcherPageManager.PageOrderChanged += LauncherPageManagerOnPageOrderChanged;

        // Follow the connection and the debug setting
        scanToolHelperService.ScanTool.AfterConnectionChanged += Status_ConnectionStatusDetailsChanged;
        preferences.IsDebugLoggingEnabledChanged += OnDebugEnabledChanged;
        isDebuggingEnabled = preferences.IsDebugLoggingEnabled;
        NotifyConnectionStatusChanged();
    }

    /// <summary>
    ///   Occurs when the app appears for the first time.
    /// </summary>
    public event AsyncEventHandler? AppFirstAppearing;

    /// <summary>
    ///   Gets the error service.
    /// </summary>
    public IErrorService ErrorService { get; }

    /// <summary>
    ///   Gets the license service.
    /// </summary>
    public ILicenseService LicenseService { get; }

    /// <summary>
    ///   Gets all launcher page items.
    /// </summary>
    public IEnumerable<LauncherPageItem> AllLauncherItems => launcherPageManager.AllLauncherItems;

    /// <summary>
    ///   Set the value of whether we are displaying views as pages or as flyout items.
    /// </summary>
    public bool IsFlyoutNavigation
    {
        set
        {
            // The setter only switches to flyout navigation; false leaves the current navigation
            // type unchanged.
            if (value)
            {
                launcherPageManager.NavigationType = LauncherNavigationType.FlyoutItems;
            }
        }
    }

    /// <summary>
    ///   Gets a value indicating whether we are on the Windows platform.
    /// </summary>
    public bool ShouldStartOnDashboardPage => DeviceInfo.Current.Platform == DevicePlatform.WinUI;

    /// <summary>
    ///   Gets a value indicating whether the launcher grid keeps one orientation; it follows the
    ///   device here.
    /// </summary>
    public bool GridOrientationLock => false;

    /// <summary>
    ///   Gets the first page that is displayed when the app launches on the launcher page.
    /// </summary>
    public LauncherPageItem InitialLauncherPageItem =>
        launcherPageManager.FirstPage ?? launcherPageManager.DashboardsPage;

    /// <summary>
    ///   Gets a value indicating whether the application is connected to an OBD2 adapter.
    /// </summary>
    public bool IsConnected
    {
        get => isConnected;
        private set
        {
            // Dependents are refreshed only when the value actually changes, so setting the same
            // value again triggers no command or status updates.
            if (SetProperty(ref isConnected, value))
            {
                SelectCommunicationTypeCommand.NotifyCanExecuteChanged();
                NotifyConnectionStatusChanged();
            }
        }
    }

    /// <summary>
    ///   Gets or sets the name of the connect action.
    /// </summary>
    public string ConnectActionName
    {
        get => connectActionName;
        set => SetProperty(ref connectActionName, value);
    }

    /// <summary>
    ///   Gets or sets the connection status.
    /// </summary>
    public string ConnectionStatus
    {
        get => connectionStatus;
        set => SetProperty(ref connectionStatus, value);
    }

    /// <summary>
    ///   Gets or sets the connect action image.
    /// </summary>
    public string? ConnectActionImage
    {
        get => connectActionImage;
        private set => SetProperty(ref connectActionImage, value);
    }

    /// <summary>
    ///   Sets a value indicating whether an operation is in progress.
    /// </summary>
    public bool IsOperationInProgress
    {
        set
        {
            // Content downloads are tracked as one operation type, so overlapping downloads must
            // be reported through this single flag and not counted one by one.
            if (value)
            {
                AddOperation(OperationType.DownloadingContent);
            }
            else
            {
                RemoveOperation(OperationType.DownloadingContent);
            }
        }
    }

    /// <summary>
    ///   Gets a value indicating whether the application is initializing.
    /// </summary>
    public bool IsApplicationInitializing
    {
        get => isApplicationInitializing;
        private set => SetProperty(ref isApplicationInitializing, value);
    }

    /// <summary>
    ///   Gets a value indicating whether debugging is enabled.
    /// </summary>
    public bool IsDebuggingEnabled
    {
        get => isDebuggingEnabled;
        private set => SetProperty(ref isDebuggingEnabled, value);
    }

    /// <summary>
    ///   Gets a value indicating whether a new vehicle can be selected.
    /// </summary>
    public bool CanSelectVehicle => SelectVehicleCommand?.IsRunning is not true &&
        scanToolHelperService.IsConnected &&
        vehicleManagementService.ActiveVehicle is not null;

    /// <summary>
    ///   Gets the name of the communication type.
    /// </summary>
    public string CommunicationTypeName =>
        preferences.InterfaceCommunicationType.GetDescription();

    /// <summary>
    ///   Displays the platform startup dialogs.
    /// </summary>
    /// <returns>A task.</returns>
    protected abstract Task DisplayPlatformStartupDialogsAsync();

    /// <summary>
    ///   Gets a value indicating whether the setup assistant should be displayed.
    /// </summary>
    /// <returns><c>true</c> if the setup assistant should be displayed, otherwise <c>false</c>.</returns>
    protected bool ShouldDisplaySetupAssistant
    {
        get
        {
            bool shouldDisplaySetupAssistant = false;

            // The setup assistant is shown only when the adapter is not the emulated one, is not a
            // WiFi adapter with a non-blank IP address, and is not a Bluetooth adapter with an
            // address. A WiFi adapter with a blank IP address still counts as unconfigured and
            // shows the assistant.
            if (preferences.InterfaceCommunicationType != InterfaceCommunicationType.DemoMode &&
                    (preferences.InterfaceCommunicationType != InterfaceCommunicationType.Wifi ||
                        string.IsNullOrWhiteSpace(preferences.WiFiDeviceIp)) &&
                (preferences.InterfaceCommunicationType != InterfaceCommunicationType.Bluetooth ||
                    string.IsNullOrWhiteSpace(preferences.BluetoothDeviceId)))
            {
                shouldDisplaySetupAssistant = true;
            }

            return shouldDisplaySetupAssistant;
        }
    }

    /// <summary>
    ///   Called when the main page appears: the first time, the platform's startup dialogs, then the
    ///   full setup assistant while no adapter is set up, then the app's first appearing.
    /// </summary>
    public async Task OnPageAppearingAsync()
    {
        if (!isFirstTimeAppearing)
        {
            return;
        }

        isFirstTimeAppearing = false;
        await DisplayPlatformStartupDialogsAsync();
        if (ShouldDisplaySetupAssistant)
        {
            await navigationService.View.OpenSetupAssistantAsync(true);
        }

        await (AppFirstAppearing?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask);
    }

    /// <summary>
    ///   Lifecycle message handler
    /// </summary>
    [SuppressMessage("Usage", "VSTHRD100:Avoid async void methods",
        Justification = "This is an event handler")]
    [SuppressMessage("Usage", "VSTHRD110:Observe result of async calls",
        Justification = "This is an event handler")]
    [SuppressMessage("Minor Code Smell", "S3168:\"async\" methods should not return \"void\"",
        Justification = "This is an event handler")]
    [SuppressMessage("Minor Code Smell", "S4462:Calls to \"async\" methods should not be blocking",
        Justification = "This is an event handler")]
    private async void LifecycleMessageHandler(object sender, AppLifecycleMessage message)
    {
        // Leaving the screen lets the device sleep again; only a page that needs the screen awake
        // should set KeepScreenOn back to true.
        if (message.State == AppLifecycleState.Deactivated)
        {
            // If we are not on a critical page, then allow the app to go into sleep mode
            await deviceDisplayService.DisableKeepScreenOnAsync();
        }
        else if (message.State == AppLifecycleState.Activated)
        {
            // Indicate that we should not close the popup communication reconnect window
            scanToolHelperService.CloseReconnectAlert = false;

            // Connect to the scan tool if not currently connected and we're not in the middle of
            // something that could block the connection
            if (activeOperations.Count == 0 && !scanToolHelperService.IsConnected)
            {
                await ConnectCommand.ExecuteAsync(null);
            }
        }

        // Indicate that we should close the popup communication reconnect window
        scanToolHelperService.CloseReconnectAlert = true;
    }

    /// <summary>
    ///   Adds an operation.
    /// </summary>
    /// <param name="operation">The operation type.</param>
    private void AddOperation(OperationType operation)
    {
        // The set holds each operation type at most once, so repeated starts of the same operation
        // count once and a single stop clears it. Two different types must both end before the
        // count returns to zero.
        activeOperations.Add(operation);
        // Every command whose CanExecute may depend on the active operations is re-queried, so
        // bound buttons enable or disable at once.
        SelectVehicleCommand.NotifyCanExecuteChanged();
        ConnectCommand.NotifyCanExecuteChanged();
        NavigateCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    ///   Removes an operation.
    /// </summary>
    /// <param name="operation">The operation type.</param>
    private void RemoveOperation(OperationType operation)
    {
        // Removing a type that is not in the set does nothing, so an unmatched stop notification
        // is harmless.
        activeOperations.Remove(operation);
        SelectVehicleCommand.NotifyCanExecuteChanged();
        ConnectCommand.NotifyCanExecuteChanged();
        NavigateCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    ///   Handles the page order changed event for the launcher page manager.
    /// </summary>
    /// <param name="sender">The object invoking this method.</param>
    /// <param name="e">An <see cref="EventArgs" /> instance containing the data.</param>
    private void LauncherPageManagerOnPageOrderChanged(object sender, EventArgs e)
    {
        // A change of page order can affect connection-dependent display, so the status is
        // re-announced.
        NotifyConnectionStatusChanged();
    }

    /// <summary>
    ///   Executed when debugging has been enabled or disabled.
    /// </summary>
    /// <param name="sender">The object invoking this method.</param>
    /// <param name="e">The <see cref="BoolChangedEventArgs" /> instance containing the event data.
    /// </param>
    private void OnDebugEnabledChanged(object sender, BoolChangedEventArgs e)
    {
        IsDebuggingEnabled = e.Value;

        // Update the communication reconnect action
        NotifyConnectionStatusChanged();
        DisplayOperationDescriptionCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    ///   Executed when the connection status details have changed.
    /// </summary>
    /// <param name="sender">The object invoking this method.</param>
    /// <param name="e">The <see cref="ConnectionStateEventArgs" /> instance
    ///   containing the event data.</param>
    private void Status_ConnectionStatusDetailsChanged(object sender,
        ConnectionStateEventArgs e)
    {
        // The indicator icon follows the live interface connection state, not the IsConnected
        // property.
        ConnectActionImage =
            scanToolHelperService.IsConnected ? Icons.Indicator : Icons.IndicatorOff;

        NotifyConnectionStatusChanged();
    }

    /// <summary>
    ///   Called when the communications type has changed.
    /// </summary>
    /// <param name="sender">The object invoking this method.</param>
    /// <param name="e">The <see cref="InterfaceCommunicationTypeEventArgs" /> instance containing the
    ///   event data.</param>
    private void Communications_InterfaceCommunicationTypeChanged(object? sender,
        InterfaceCommunicationTypeEventArgs e)
    {
        // The displayed name is computed on each read, so it only needs a change notification
        // here.
        OnPropertyChanged(nameof(CommunicationTypeName));
    }

    /// <summary>
    ///   Executed when the vehicle management service begins or ends a method of loading vehicle
    ///   data.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="BoolChangedEventArgs" /> instance containing the event data.
    /// </param>
    private void VehicleManagementService_IsLoadingVehicleDataChanged(object? sender,
        BoolChangedEventArgs e)
    {
        // Each start and end of vehicle data loading maps onto the shared operation set, which
        // blocks reconnects, vehicle selection and navigation while loading is under way.
        if (e.Value)
        {
            AddOperation(OperationType.LoadingVehicleData);
        }
        else
        {
            RemoveOperation(OperationType.LoadingVehicleData);
        }
    }

    /// <summary>
    ///   Called when the active download state has changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void ActiveDownloadState_HasActiveDownloadsChanged(object? sender, EventArgs e)
    {
        // The flag is read from the state at each event, so the operation set mirrors the current
        // download state rather than counting events.
        IsOperationInProgress = activeDownloadState.HasActiveDownloads;
    }

    /// <summary>
    ///   Shows the connection state: whether the adapter is connected, and the action that the
    ///   connect button takes.
    /// </summary>
    private void NotifyConnectionStatusChanged()
    {
        IsConnected = scanToolHelperService.IsConnected;
        ConnectActionName = IsConnected ? Strings.DisconnectText : Strings.ConnectText;
        ConnectionStatus = IsConnected ? Strings.ConnectedText
            : scanToolHelperService.ScanTool.Status.IsConnecting ? Strings.ConnectingText : Strings.NotConnectedText;
        OnPropertyChanged(nameof(CommunicationTypeName));
        OnPropertyChanged(nameof(CanSelectVehicle));
    }

    private bool CanRunOperation => activeOperations.Count == 0;

    /// <summary>
    ///   Connects to the adapter the preferences name, or disconnects while connected.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanRunOperation))]
    private async Task ConnectAsync()
    {
        try
        {
            await (scanToolHelperService.ScanTool.Engaged ? scanToolHelperService.DisconnectAsync() : scanToolHelperService.ConnectAsync());
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex);
        }
        NotifyConnectionStatusChanged();
    }

    /// <summary>
    ///   Picks the vehicle in use from the vehicle profiles.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanRunOperation))]
    private async Task SelectVehicleAsync()
    {
        Vehicle vehicle = await dialogService.DisplayVehicleSelectorAsync(vehicleManagementService.GetVehicles(), vehicleManagementService.ActiveVehicle);
        if (vehicle != null)
        {
            await vehicleManagementService.SetActiveVehicle(vehicle);
        }
        OnPropertyChanged(nameof(CanSelectVehicle));
    }

    /// <summary>
    ///   Picks the kind of adapter; only while disconnected.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanSelectCommunicationType))]
    private async Task SelectCommunicationTypeAsync()
    {
        SingleOptionItem option = await dialogService.DisplaySingleOptionSelector(Strings.CommunicationTypeText,
            Enum.GetValues<InterfaceCommunicationType>().Select(type => new SingleOptionItem(type.GetDescription(), type)));
        if (option?.Option is InterfaceCommunicationType type)
        {
            preferences.InterfaceCommunicationType = type;
        }
    }

    private bool CanSelectCommunicationType => !IsConnected;

    /// <summary>
    ///   Opens a launcher page.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanRunOperation))]
    private async Task NavigateAsync(LauncherPageItem launcherPageItem)
    {
        try
        {
            await navigationService.PushAsync(launcherPageItem.TargetType ?? throw new TypeLoadException(launcherPageItem.Title));
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, launcherPageItem.Title);
        }
    }

    /// <summary>
    ///   Shows what the connection is doing; only while debug logging is on.
    /// </summary>
    [RelayCommand(CanExecute = nameof(IsDebuggingEnabled))]
    private Task DisplayOperationDescriptionAsync() => dialogService.DisplayOKAlert(CommunicationTypeName, ConnectionStatus);

    /// <summary>
    ///   The compatibility service's checks and dialogs: no administrator rights or COM port
    ///   permissions are needed on this platform, and its dialogs are alerts.
    /// </summary>
    private Task<bool> CheckAdministratorPrivilegesAsync() => Task.FromResult(true);

    private Task<bool> CheckComPortPermissionsAsync() => Task.FromResult(true);

    private Task DisplayCompatJarDialog(string message) => dialogService.DisplayOKAlert(string.Empty, message);

    private Task DisplaySerialPortDelayCompatDialog(string message) => dialogService.DisplayOKAlert(string.Empty, message);

    private Task DisplayMessage(string title, string message) => dialogService.DisplayOKAlert(title, message);

    #region Nested type: OperationType

    /// <summary>
    ///   Enum OperationType
    /// </summary>
    private enum OperationType
    {
        /// <summary>
        ///   None operation
        /// </summary>
        None,

        /// <summary>
        ///   The loading vehicle data operation
        /// </summary>
        LoadingVehicleData,

        /// <summary>
        ///   The downloading content operation
        /// </summary>
        DownloadingContent
    }

    #endregion
}
