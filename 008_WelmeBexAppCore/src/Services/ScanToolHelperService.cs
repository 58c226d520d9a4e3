/*
 * Keeps one scan-tool connection to the vehicle adapter and makes it again on its own when
 * allowed. The constructor wires events from network connectivity, external accessories, license
 * readiness, app lifecycle messages and the scan tool itself. Most of them lead to
 * AutomaticConnectIfNeededAsync, which starts a pool-thread loop that polls every 500 ms while
 * isCheckingAutomaticConnections holds. Depending on the saved interface type, each pass calls
 * ConnectAsync or attaches the connection-changed handler. ConnectAsync asks for missing Bluetooth
 * permission, shows a progress dialog around the connect and saves the settings that worked.
 * DisconnectAsync clears the loop flag, so automatic connecting stays off until something triggers
 * it again.
 */
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications.Drivers.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Messaging;
using Task = System.Threading.Tasks.Task;
using Debug = System.Diagnostics.Debug;
using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.AppCore.Services;

public partial class ScanToolHelperService : IScanToolHelperService {
    /// <summary>
    /// Services taken from the constructor, which checks each one for null, so members use them
    /// without further checks.
    /// </summary>
    readonly IPIDMonitor pidMonitor;
    readonly Preferences preferences;
    readonly ApplicationSettings applicationSettings;
    readonly IVehicleManagementService vehicleManagementService;
    readonly IEnhancedDiagnosticService enhancedDiagnosticService;
    readonly IPermissionService permissionService;
    readonly IDialogService dialogService;
    readonly ILicenseService licenseService;
    readonly IInAppPurchaseService inAppPurchaseService;
    readonly INetworkConnectivityService networkConnectivityService;
    readonly IAppLifecycleService appLifecycleService;
    readonly IDeviceDisplayService deviceDisplayService;
    readonly IErrorService errorService;

    /// <summary>
    /// Holds the Connected flag of the last AfterConnectionChanged event seen while the
    /// automatic-connect handler was attached.
    /// </summary>
    bool lastConnectionStateConnected;
    /// <summary>
    /// Set for the whole of ConnectAsync and cleared in its finally; the polling loop and
    /// ShouldAutoConnect skip while it is set, so a second connect does not start.
    /// </summary>
    bool isConnecting;
    readonly ScanTool scanTool;
    /// <summary>
    /// Run flag of the polling loop: BeginCheckingAutomaticConnections sets it before queuing the
    /// loop, DisconnectAsync clears it, and the loop reads it once per pass; volatile so the pool
    /// thread sees the change.
    /// </summary>
    volatile bool isCheckingAutomaticConnections;
    readonly ExternalAccessoryConnectedNotifier externalAccessoryConnectedNotifier;
    /// <summary>
    /// Set when a resume starts CheckForBluetoothDisconnectAndReconnect and cleared in that
    /// method's finally.
    /// </summary>
    volatile bool isCheckingForBluetoothAdapterConnection;
    /// <summary>
    /// Read on resume: when not connected, a true value starts the reconnect check.
    /// </summary>
    volatile bool isScanningForSupportedBleDevices;

    /// <summary>
    /// messenger is used only to register for lifecycle messages and is not kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ScanToolHelperService (ScanTool scanTool, IPIDMonitor pidMonitor, Preferences preferences,
            ApplicationSettings applicationSettings, IVehicleManagementService vehicleManagementService,
            IEnhancedDiagnosticService enhancedDiagnosticService, IPermissionService permissionService, IDialogService dialogService,
            ILicenseService licenseService, IInAppPurchaseService inAppPurchaseService, INetworkConnectivityService networkConnectivityService,
            IAppLifecycleService appLifecycleService, IDeviceDisplayService deviceDisplayService, IMessenger messenger, IErrorService errorService) {
        this.scanTool = scanTool ?? throw new ArgumentNullException (nameof (scanTool));
        this.pidMonitor = pidMonitor ?? throw new ArgumentNullException (nameof (pidMonitor));
        this.preferences = preferences ?? throw new ArgumentNullException (nameof (preferences));
        this.applicationSettings = applicationSettings ?? throw new ArgumentNullException (nameof (applicationSettings));
        this.enhancedDiagnosticService = enhancedDiagnosticService ?? throw new ArgumentNullException (nameof (enhancedDiagnosticService));
        this.vehicleManagementService = vehicleManagementService ?? throw new ArgumentNullException (nameof (vehicleManagementService));
        // CreateAndStart may return null, as the check below allows; then external accessories
        // never trigger automatic connecting.
        this.externalAccessoryConnectedNotifier = ExternalAccessoryConnectedNotifier.CreateAndStart();

        if (externalAccessoryConnectedNotifier is not null)
            externalAccessoryConnectedNotifier.ExternalAccessoryConnected += ExternalAccessoryConnectedNotifier_ExternalAccessoryConnected;

        this.permissionService = permissionService ?? throw new ArgumentNullException (nameof (permissionService));
        this.dialogService = dialogService ?? throw new ArgumentNullException (nameof (dialogService));
        this.licenseService = licenseService ?? throw new ArgumentNullException (nameof (licenseService));
        this.inAppPurchaseService = inAppPurchaseService ?? throw new ArgumentNullException (nameof (inAppPurchaseService));
        this.networkConnectivityService = networkConnectivityService ?? throw new ArgumentNullException (nameof (networkConnectivityService));
        this.appLifecycleService = appLifecycleService ?? throw new ArgumentNullException (nameof (appLifecycleService));
        this.deviceDisplayService = deviceDisplayService ?? throw new ArgumentNullException (nameof (deviceDisplayService));
        this.errorService = errorService ?? throw new ArgumentNullException (nameof (errorService));

        // Any connectivity change restarts the automatic-connect check, since ShouldAutoConnect
        // needs internet access.
        networkConnectivityService.ConnectivityChanged += NetworkConnectivityService_ConnectivityChanged;

        ArgumentNullException.ThrowIfNull (messenger, nameof(messenger));
        messenger.Register<AppLifecycleMessage>(this, LifecycleMessageHandler);

        // These handlers answer requests raised by the scan tool: showing a message, and letting
        // the user pick one ECU when several answer.
        ScanTool.DisplayUserMessage += ScanTool_DisplayUserMessage;
        ScanTool.SelectECU += ScanTool_SelectECU;

        // Once the license is ready, the license branch of CanAutoConnect can pass, so the check
        // is tried again.
        licenseService.LicenseReady += async (sender, args) => await AutomaticConnectIfNeededAsync();
    }

    public ScanTool ScanTool {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => scanTool;
    }

    public bool IsConnected {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => ScanTool.IsConnected;
    }

    public bool CloseReconnectAlert { get; set; }

    /// <summary>
    /// True when auto-connect is on, the scan tool is not engaged, and either the expiration
    /// package is unexpired with no online license check configured, or the license service is
    /// ready and its license is unexpired or still valid under the online check. Example: an
    /// expired license with OnlineLicenseCheck set still passes when StillValidForLicense returns
    /// true.
    /// </summary>
    bool CanAutoConnect {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => preferences.AutoConnect && ScanTool.Engaged == false && ((ExpirationPackage.Expired == false && ApplicationSettings.OnlineLicenseCheck == null) ||
                (licenseService.Ready && (licenseService.LicenseInfo.Expired == false || OnlineLicenseCheck.StillValidForLicense (licenseService.LicenseInfo, ApplicationSettings.OnlineLicenseCheck))));
    }

    /// <summary>
    /// Saves what worked so the next automatic connection can reuse it: host and port only for
    /// generic Wi-Fi adapters, and the device address only when the Bluetooth settings carry one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StoreConnectionSettingsAfterSuccessfulConnection (ConnectionSettings connectionSettings) {
        if (connectionSettings is WifiSettings wifiSettings) {
            if (wifiSettings.WifiAdapterType == WifiAdapterTypes.generic)
                (preferences.WiFiDeviceIp, preferences.WiFiDevicePort) = (wifiSettings.Host, wifiSettings.Port);
        } else if (connectionSettings is BluetoothSettings btSettings) {
            if (btSettings.HasDeviceAddress)
                preferences.BluetoothDeviceId = btSettings.DeviceAddress;
        }

        // The adapter type is saved for every settings type, even when none of the per-type
        // branches above stored the settings.
        preferences.InterfaceCommunicationType = ScanTool.Settings.InterfaceCommunicationType;
    }

    /// <summary>
    /// Does nothing while auto-connect is off. Removing before adding leaves exactly one
    /// subscription, even though the polling loop calls this on each pass that finds no connection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartMonitoringStateChangesForAutomaticConnections () {
        if (preferences.AutoConnect == false)
            return;

        ScanTool.AfterConnectionChanged -= StoreOtherInformationNeededForAutomaticConnecting;
        ScanTool.AfterConnectionChanged += StoreOtherInformationNeededForAutomaticConnecting;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void StopMonitoringStateChangesForAutomaticConnections () {
        ScanTool.AfterConnectionChanged -= StoreOtherInformationNeededForAutomaticConnecting;
    }

    #region Automatic Connecting Related

    /// <summary>
    /// Starts the polling loop only when none is running and CanAutoConnect holds; the flag is set
    /// before queuing, so a call straight after this one returns early.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void BeginCheckingAutomaticConnections () {
        if (isCheckingAutomaticConnections)
            return;

        if (CanAutoConnect == false)
            return;

        isCheckingAutomaticConnections = true;

        ThreadPool.QueueUserWorkItem (state => {
            Debug.WriteLine ("********** Checking automatic connections BEGIN! **********");
            // The interface type is read once, so a change in preferences is not seen until the
            // loop is started again.
            var protocol = preferences.InterfaceCommunicationType;

            // ShouldAutoConnect is false for this type, so the loop body never acts and the loop
            // only keeps the PID monitor running until the run flag is cleared.
            if (protocol == InterfaceCommunicationType.AutomaticCarAdapter)
                pidMonitor.Start ();

            while (isCheckingAutomaticConnections) {
                // Each pass rechecks the connection and isConnecting, so a connect started on an
                // earlier pass is not repeated while it runs.
                if (IsConnected == false && isConnecting == false && ShouldAutoConnect == true) {
                    if (protocol == InterfaceCommunicationType.Wifi) {
                        // While the license service is not ready, the feature check uses
                        // LicenseType.Pro.
                        if (ApplicationSettings.FeaturesAvailable.UsbType (licenseService.Ready ? licenseService.LicenseInfo.Type : LicenseType.Pro)) {
                            var conSettings = preferences.ConnectionSettings;

                            // Saved generic Wi-Fi settings are replaced with IxtaVel v1.5 settings
                            // before connecting with the IXTAVEL protocol.
                            if (conSettings is WifiSettings wifiSettings && wifiSettings.WifiAdapterType == WelmeBex.OBD2.Communications.Drivers.WiFi.WifiAdapterTypes.generic)
                                conSettings = wifiSettings = new WifiSettings { WifiAdapterType = WelmeBex.OBD2.Communications.Drivers.WiFi.WifiAdapterTypes.ixtavel_v1_point_5 };

                            StartMonitoringStateChangesForAutomaticConnections ();
                            // Not awaited, so the loop keeps polling; ConnectAsync sets
                            // isConnecting before its first await, which stops later passes from
                            // starting another connect. Passing true makes failures silent.
                            _ = ConnectAsync (conSettings, true);
                        }
                    } else
                      if (ApplicationSettings.FeaturesAvailable.WifiType (licenseService.Ready ? licenseService.LicenseInfo.Type : LicenseType.Pro))
                        StartMonitoringStateChangesForAutomaticConnections ();
                }

                // The run flag is seen only between sleeps, so the loop ends up to about half a
                // second after the flag is cleared.
                Thread.Sleep (500);
            }

            // Matches the start above, so the PID monitor runs exactly as long as the loop.
            if (protocol == InterfaceCommunicationType.AutomaticCarAdapter)
                pidMonitor.Stop ();

            Debug.WriteLine ("********** Checking automatic connections END! **********");
        });
    }

    /// <summary>
    /// Needs no connection, no connect in progress, CanAutoConnect, internet access and saved
    /// settings, plus an allowed interface: Bluetooth always, and Wi-Fi when the saved settings are
    /// not WifiSettings, or when IxtaVel adapters have been migrated and the adapter type is not
    /// generic. Example: Wi-Fi with migration done and ixtavel_v1_point_5 settings yields true
    /// while online.
    /// </summary>
    bool ShouldAutoConnect {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => ScanTool.IsConnected == false && isConnecting == false && CanAutoConnect == true && networkConnectivityService.HasInternetAccess &&
               (preferences.InterfaceCommunicationType == InterfaceCommunicationType.Bluetooth ||
                (preferences.InterfaceCommunicationType == InterfaceCommunicationType.Wifi &&
                (preferences.ConnectionSettings is not WifiSettings wifiSettings || (ApplicationSettings.IxtaVelAdaptersHaveBeenMigratedToXAndG == true && wifiSettings.WifiAdapterType != WelmeBex.OBD2.Communications.Drivers.WiFi.WifiAdapterTypes.generic)))) &&
               preferences.ConnectionSettings != null;
    }
    
    /// <summary>
    /// The returned task is discarded, since AutomaticConnectIfNeededAsync always returns a
    /// completed one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ExternalAccessoryConnectedNotifier_ExternalAccessoryConnected (object sender, EventArgs e) {
        _ = AutomaticConnectIfNeededAsync ();
    }

    /// <summary>
    /// Nothing runs unless CheckForBluetoothAdapterIfConnected is on. On stop, a connected adapter
    /// goes into low-power mode and an unconnected app starts a background task; on deactivation, a
    /// connected adapter stops idle CAN traffic.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void LifecycleMessageHandler (object sender, AppLifecycleMessage message) {
        if (preferences.CheckForBluetoothAdapterIfConnected == false) return;

        if (message.State == AppLifecycleState.Resumed) {
            if ((IsConnected && ScanTool.InLowPowerMode) || (IsConnected == false && isScanningForSupportedBleDevices)) {
                isCheckingForBluetoothAdapterConnection = true;
                // The message's original notification time is the cut-off: a connection with no
                // vehicle traffic since then counts as lost.
                _ = CheckForBluetoothDisconnectAndReconnect (message.OriginalNotificationTime);
            }
        } else if (message.State == AppLifecycleState.Stopped) {
            if (IsConnected)
                _ = ScanTool.SetLowPowerModeAsync (true);
            else
                appLifecycleService.StartBackgroundTask ();
        } else if (message.State == AppLifecycleState.Deactivated) {
            if (IsConnected)
                _ = ScanTool.StopIdleHWCANTrafficAsync ();
        }
    }

    /// <summary>
    /// Runs on any connectivity change, loss included; ShouldAutoConnect then decides whether a
    /// connect is tried.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void NetworkConnectivityService_ConnectivityChanged (object sender, EventArgs e) {
        _ = AutomaticConnectIfNeededAsync ();
    }

    #endregion

    #region Handlers

    /// <summary>
    /// A null caption falls back to Attention and a null message to empty text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    async void ScanTool_DisplayUserMessage (object sender, UserMessageEventArgs e) {
        await dialogService.DisplayOKAlert (e.Caption ?? "Attention", e.Message ?? string.Empty);
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    async void ScanTool_SelectECU (object sender, SelectedECUEventArgs e) {
        // Each ECU becomes an option labelled with its value and then its key, and it carries the
        // key as the value handed back.
        var ecuOptions = (from q in e.ECUNames
                          select new ValueSingleOptionItem<EcuId> ($"{q.Value} - {q.Key}", q.Key)).ToArray ();

        var taskCompletionSource = new TaskCompletionSource<EcuId> ();

        // The selector runs on a pool thread, and its choice is passed out through the
        // TaskCompletionSource.
        await Task.Run (async () => {
            var result = await dialogService.DisplaySingleOptionSelector ("Attention\n"
                            + "Multiple Control Modules (ECUs) Found! Please select the one you would like to select. "
                            + $"We'd recommend the {DeviceInfo.Current.Platform.ToString ().ToUpper ()} ECU, since you're using the {DeviceInfo.Current.Platform} app.",
                ecuOptions);

            // Falls back to the first ECU found when the sheet returns anything other than an ECU
            // option, such as a dismissal, so a selection is always set. This indexes element
            // zero, so an empty ECUNames list would throw here.
            taskCompletionSource.SetResult (result is ValueSingleOptionItem<EcuId> ecuOption ? ecuOption.Value : e.ECUNames.Keys.First ());
        });

        // The awaited Task.Run has already set the result, so Result returns the chosen key
        // without blocking.
        e.ActiveECU = taskCompletionSource.Task.Result;
    }
    #endregion

    #region Connecting

    /// <summary>
    /// The permissions the chosen adapter needs that are not granted yet: Bluetooth for the
    /// Bluetooth adapters; WiFi and the emulated adapter need none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public async Task<IList<PermissionDetails>> GetPermissionsRequiredToConnectAsync () {
        // Only the Bluetooth permission is queried; when it is granted, or for other adapter
        // types, the list is empty.
        var required = new List<PermissionDetails> ();
        if (preferences.InterfaceCommunicationType is InterfaceCommunicationType.Bluetooth or InterfaceCommunicationType.BluetoothLE) {
            var bluetooth = await permissionService.GetBluetoothPermissionDetails ();
            if (bluetooth.IsGranted == false)
                required.Add (bluetooth);
        }
        return required;
    }

    /// <summary>
    /// Uses the saved connection settings.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task ConnectAsync (bool isReconnecting = false) => ConnectAsync (preferences.ConnectionSettings, isReconnecting);

    /// <summary>
    /// Connects to the chosen adapter with the settings given, the progress dialog open meanwhile.
    /// A failure is shown, but for a reconnection, which fails quietly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    async Task ConnectAsync (ConnectionSettings connectionSettings, bool isReconnecting) {
        // A call while another connect runs, or while the scan tool is engaged, returns at once
        // without error and leaves isConnecting as it is.
        if (isConnecting || ScanTool.Engaged)
            return;
        isConnecting = true;
        try {
            // Each missing permission leads to the same Bluetooth request, since only Bluetooth
            // can be missing; any result but Granted abandons the connect silently, and finally
            // still clears isConnecting.
            foreach (var permission in await GetPermissionsRequiredToConnectAsync ())
                if (await permissionService.CheckAndRequestBluetoothPermission () != PermissionResult.Granted)
                    return;

            // The dialog is closed in finally, so it does not stay open when the connect throws.
            await dialogService.DisplayConnectionProgressDialog ();
            try {
                await ScanTool.Connection.ConnectAsync (preferences.InterfaceCommunicationType, connectionSettings);
            } finally {
                await dialogService.CloseConnectionProgressDialogAsync ();
            }
            // Reached only when the connect returned without throwing, so failed settings are
            // never saved.
            StoreConnectionSettingsAfterSuccessfulConnection (connectionSettings);
        } catch (Exception ex) when (ex is WelmeBexException or OperationCanceledException) {
            if (isReconnecting == false && ex is not OperationCanceledException)
                errorService.LogError (ex, nameof (ConnectAsync));
        } finally {
            isConnecting = false;
        }
    }

    /// <summary>
    /// Ends the connection; automatic connecting stops until it is asked for again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task DisconnectAsync () {
        // Clearing the run flag ends the polling loop within one pass, so it does not reconnect
        // right after this disconnect.
        isCheckingAutomaticConnections = false;
        StopMonitoringStateChangesForAutomaticConnections ();
        // Disconnect runs on a pool thread.
        return Task.Run (ScanTool.Disconnect);
    }

    /// <summary>
    /// Tries the chosen adapter and then the vehicle, handing on each result, and ends the
    /// connection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task TestConnectionAsync (Func<ConnectionTestResult, Task> onInterfaceConnectionResultAsync, Func<ConnectionTestResult, Task> onVehicleConnectionResultAsync) =>
        ScanTool.Connection.TestConnectionAsync (preferences.InterfaceCommunicationType, preferences.ConnectionSettings, onInterfaceConnectionResultAsync, onVehicleConnectionResultAsync);

    /// <summary>
    /// Starts checking for automatic connections when they may be made.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task AutomaticConnectIfNeededAsync () {
        // The check itself runs on the pool thread, so the task returned here is already complete.
        BeginCheckingAutomaticConnections ();
        return Task.CompletedTask;
    }

    /// <summary>
    /// A connection made while automatic connecting is on keeps its settings for the next one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StoreOtherInformationNeededForAutomaticConnecting (object sender, ConnectionStateEventArgs e) {
        // Runs on every AfterConnectionChanged event while attached; only a connect stores
        // settings, and those come from preferences, not from the event.
        lastConnectionStateConnected = e.Connected;
        if (e.Connected)
            StoreConnectionSettingsAfterSuccessfulConnection (preferences.ConnectionSettings);
    }

    /// <summary>
    /// Back in the foreground: a connection that has not answered since the app left is made
    /// again, and the adapter leaves its low-power mode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    async Task CheckForBluetoothDisconnectAndReconnect (DateTime notificationTime) {
        try {
            // A last vehicle-communication time before the cut-off means nothing was heard since
            // the app left. DisconnectAsync also stops the polling loop, and the reconnect below
            // fails silently.
            if (IsConnected && ScanTool.LastVehicleCommunicationTime < notificationTime)
                await DisconnectAsync ();
            if (IsConnected == false)
                await ConnectAsync (true);
            // Low-power mode is turned off whether or not the reconnect worked; if an earlier step
            // throws, this line is skipped.
            await ScanTool.SetLowPowerModeAsync (false);
        } finally {
            // The flag is cleared even when a step throws.
            isCheckingForBluetoothAdapterConnection = false;
        }
    }

    #endregion

    /// <summary>
    /// Option item labelled with the feature's Feature value that keeps the feature itself, so
    /// whoever reads the selection gets the whole object back.
    /// </summary>
    class VehicleFeatureOptionItem : SingleOptionItem {
        readonly IVehicleFeature vehicleFeature;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal VehicleFeatureOptionItem (IVehicleFeature vehicleFeature) : base (vehicleFeature.Feature) {
            this.vehicleFeature = vehicleFeature;
        }

        internal IVehicleFeature VehicleFeature {
            [MethodImpl (MethodImplOptions.NoInlining)]
            get => vehicleFeature;
        }
    }
}
