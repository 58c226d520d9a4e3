/*
 * Lets the user edit the adapter connection settings and connect or disconnect. The settings
 * properties read straight from Preferences and write back through small On...Changed helpers, so
 * the page keeps no copy of them beyond a working message and a loading flag. A lifecycle
 * responder raises a change for every property whenever the page appears, so edits made elsewhere
 * show up. Turning fast polling on or off disconnects, stores the new mode and reconnects on a
 * background task, and the loading flag blocks further toggles until that finishes.
 */
using OBDFusion.Pages.Common;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.OBD.CommunicationManagement;
using WelmeBex.OBD2.OBD.CommunicationManagement.FastPolling;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

namespace OBDFusion.Pages.Settings;

public partial class CommunicationsPage : LifecycleContentPage
{
    private bool _loading;
    private string workingMessage = string.Empty;

    /// <summary>
    /// The adapter's settings, kept in the preferences, and connecting to it with them.
    /// </summary>
    public CommunicationsPage(Preferences preferences, IScanToolHelperService communicationManager, IErrorService errorService)
        : this(new AdapterSettingsResponder(), preferences, communicationManager, errorService)
    {
    }

    /// <summary>
    /// The responder is taken as a parameter so that the same instance can go to the base class and
    /// also receive the Appearing hook below.
    /// </summary>
    private CommunicationsPage(AdapterSettingsResponder responder, Preferences preferences, IScanToolHelperService communicationManager, IErrorService errorService)
        : base(responder)
    {
        Preferences = preferences;
        CommunicationManager = communicationManager;
        ErrorService = errorService;
        // An empty property name tells bindings that every property changed, so all values are
        // read again from Preferences each time the page appears.
        responder.Appearing = () => OnPropertyChanged(string.Empty);
        InitializeComponent();
        BindingContext = this;
    }

    public Preferences Preferences { get; }

    public IScanToolHelperService CommunicationManager { get; }

    public IErrorService ErrorService { get; }

    /// <summary>
    /// Every member of the enum, offered as the choices for the connection type.
    /// </summary>
    public IReadOnlyList<InterfaceCommunicationType> InterfaceCommunicationTypes { get; } = Enum.GetValues<InterfaceCommunicationType>();

    public InterfaceCommunicationType InterfaceCommunicationType
    {
        get => Preferences.InterfaceCommunicationType;
        set
        {
            OnInterfaceCommunicationTypeChanged(value);
            OnPropertyChanged();
        }
    }

    public string WiFiHost
    {
        get => Preferences.WiFiDeviceIp;
        // Only the host changes here; the stored port is reused, so both preferences are rewritten
        // together.
        set => OnWiFiDeviceChanged(new WifiDevice(value, Preferences.WiFiDevicePort));
    }

    public string WiFiPort
    {
        get => Preferences.WiFiDevicePort.ToString();
        set
        {
            // Text that is not a whole number, such as "80a", is ignored, and the stored port
            // stays as it was.
            if (int.TryParse(value, out int port))
                OnWiFiDeviceChanged(new WifiDevice(Preferences.WiFiDeviceIp, port));
        }
    }

    public string BluetoothAddress
    {
        get => Preferences.BluetoothDeviceId;
        set => OnBluetoothDeviceChanged(value);
    }

    public bool IsFastPollingOn
    {
        get => Preferences.FastPollingMode == FastPollingMode.Enabled;
        set
        {
            // The flag stops a toggle while an earlier change is still being applied. An unchanged
            // value does nothing, so a binding that echoes the current state never starts a
            // reconnect.
            if (!_loading && value != IsFastPollingOn)
                BeginConfigureFastPolling(value);
        }
    }

    public string ConnectionStatus => CommunicationManager.IsConnected ? $"Connected: {CommunicationManager.ScanTool.AdapterName}" : "Not connected";

    public string WorkingMessage
    {
        get => workingMessage;
        set
        {
            workingMessage = value;
            OnPropertyChanged();
            // The status text is raised as well, so it refreshes when configuring starts and when
            // it ends.
            OnPropertyChanged(nameof(ConnectionStatus));
        }
    }

    /// <summary>
    /// The toolkit generates ConnectCommand from this method for the view to bind to.
    /// </summary>
    [RelayCommand]
    private async Task ConnectAsync()
    {
        await CommunicationManager.ConnectAsync();
        OnPropertyChanged(nameof(ConnectionStatus));
    }

    [RelayCommand]
    private async Task DisconnectAsync()
    {
        await CommunicationManager.DisconnectAsync();
        OnPropertyChanged(nameof(ConnectionStatus));
    }

    /// <summary>
    /// Runs the work off the main thread.
    /// </summary>
    private void DoWork(Action work) => Task.Run(work);

    /// <summary>
    /// The disconnect finishes before the mode is written, and the reconnect starts only after it,
    /// so the mode changes only between the two. Any error is passed to ErrorService instead of
    /// being thrown.
    /// </summary>
    private void BeginConfigureFastPolling(bool isOn)
    {
        _loading = true;
        CommunicationManager.DisconnectAsync().Wait();

        WorkingMessage = "Configuring...";
        DoWork(() =>
        {
            try
            {
                Preferences.FastPollingMode = isOn
                    ? FastPollingMode.Enabled
                    : FastPollingMode.Disabled;
                CommunicationManager.ConnectAsync().Wait();
            }
            catch (Exception ex)
            {
                ErrorService.NotifyError(ex);
            }
            finally
            {
                // Runs on success and failure alike, clearing the message and releasing the switch
                // so it can be toggled again.
                WorkingMessage = string.Empty;
                _loading = false;
            }
        });
    }

    #region Bluetooth

    /// <summary>
    /// Stores the text as given, without checking its format.
    /// </summary>
    private void OnBluetoothDeviceChanged(string mac)
    {
        Preferences.BluetoothDeviceId = mac;
    }

    private void OnNumericOptionChanged(int value)
    {
    }

    #endregion

    #region WiFi

    private void OnWiFiDeviceChanged(WifiDevice item)
    {
        Preferences.WiFiDeviceIp = item.IpAddress;
        Preferences.WiFiDevicePort = item.Port;
    }

    #endregion

    private void OnBluetoothLEConnectionModeChanged(BluetoothLEConnectionMode mode)
    {
    }

    private void OnInterfaceCommunicationTypeChanged(InterfaceCommunicationType type)
    {
        Preferences.InterfaceCommunicationType = type;
    }

    private void OnConnectionOptionToggled(bool value)
    {
    }

    private void OnAdapterOptionToggled(bool value)
    {
    }

    private void OnAdapterValueChanged(int value)
    {
    }

    private void OnProtocolOptionToggled(bool value)
    {
    }

    private void OnCommunicationProtocolChanged(CommunicationProtocol protocol)
    {
    }

    private void OnProtocolSettingToggled(bool value)
    {
    }

    #region connectionmodes

    private void OnConnectionModeChanged(ConnectionMode mode)
    {
    }

    private void OnConnectionModeOptionToggled(bool value)
    {
    }

    private void OnPollingOptionToggled(bool value)
    {
    }

    #endregion

    /// <summary>
    /// Shows the settings again each time the page appears, as the setup assistant may have
    /// changed them.
    /// </summary>
    private sealed class AdapterSettingsResponder : ILifecycleResponder
    {
        public Action? Appearing { get; set; }

        /// <summary>
        /// Invokes the hook, if one is set, each time the page appears, and completes at once.
        /// </summary>
        public Task OnPageAppearingAsync()
        {
            Appearing?.Invoke();
            return Task.CompletedTask;
        }

        public Task OnPageDisappearingAsync() => Task.CompletedTask;

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;
    }
}
