/*
 * Scans for Bluetooth LE devices in the background and keeps a UI-bound list with one entry per
 * device, from which the user picks one. BeginScanningForDevices creates a cancellation source,
 * asks for Bluetooth LE permissions when a permission service was given, and then runs a scan
 * helper. The helper's discovery events all go through OnDeviceDiscovered, which moves to the main
 * thread and adds or updates an item keyed by DeviceId. HandleItemSelected records the chosen
 * item, which SelectedDevice and IsItemSelected read. CancelScan cancels the shared token source,
 * and the two commands are created on first access.
 */
#nullable enable 

namespace OBDFusion.Pages.Common;

using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using OBDFusion.Common;
using OBDFusion.Resources.Strings;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;



/// <summary>
/// View model for device selection using bluetooth ble scanning
/// </summary>
public partial class BluetoothLEDeviceSelectorViewModel : ObservableViewModel
{
    /// <summary>
    /// Optional; when null, no permission request is made and scanning starts straight away.
    /// </summary>
    private readonly IPermissionService? permissionService;

    private readonly IDialogService? dialogService;

    private readonly IErrorService? errorService;

    /// <summary>
    /// Created by BeginScanningForDevices and cancelled by CancelScan; while it is set, a further
    /// BeginScanningForDevices call returns early.
    /// </summary>
    private CancellationTokenSource? scanCancellationTokenSource;

    /// <summary>
    /// Guards the find-then-add step in OnDeviceDiscovered, so the same DeviceId is not added
    /// twice.
    /// </summary>
    private readonly object devicesSyncLock = new();

    /// <summary>
    /// Null means nothing is selected; both IsItemSelected and SelectedDevice read this field.
    /// </summary>
    private BluetoothLEDeviceOptionItem? selectedItem;

    private bool isScanning;

    private readonly ObservableCollection<BluetoothLEDeviceOptionItem> devices = new();

    /// <summary>
    /// Backing delegate for CloseRequested; the explicit add and remove accessors combine handlers
    /// into it.
    /// </summary>
    private AsyncEventHandler? closeRequested;

    /// <summary>
    /// Created on the first read of CancelCommand and reused after that.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    private AsyncRelayCommand? cancelCommand;

    [global::System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    private AsyncRelayCommand? oKCommand;

    /// <summary>
    /// Initializes a new instance of the <see cref="BluetoothLEDeviceSelectorViewModel"/> class
    /// </summary>
    /// <param name="permissionService">The permissions service</param>
    /// <param name="dialogService">The dialog service</param>
    /// <param name="errorService">The error service</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BluetoothLEDeviceSelectorViewModel(IPermissionService? permissionService, IDialogService? dialogService, IErrorService? errorService)
    {
        // Any of the services may be null; the constructor stores them as given.
        this.permissionService = permissionService;
        
        this.dialogService = dialogService;
        this.errorService = errorService;
    }

    /// <summary>
    /// Item associated with the selected device
    /// </summary>
    private BluetoothLEDeviceOptionItem? SelectedItem
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set => this.selectedItem = value;
    }

    /// <summary>
    /// Are we currently scanning
    /// </summary>
    public bool IsScanning
    {
        // Set true once a scan has really started, and false when the scan ends or CancelScan
        // runs.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => this.isScanning;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set => this.isScanning = value;
    }

    /// <summary>
    /// Is an item selected
    /// </summary>
    public bool IsItemSelected
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => this.selectedItem is not null;
    }

    /// <summary>
    /// Selected device
    /// </summary>
    internal IDiscoveredBleDevice? SelectedDevice
    {
        // Null when no item is selected; otherwise it is the device stored in the selected item.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => this.selectedItem?.Value;
    }

    /// <summary>
    /// Collection of discoverd devices
    /// </summary>
    public ObservableCollection<BluetoothLEDeviceOptionItem> Devices
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => this.devices;
    }

    /// <summary>
    /// Called when a device is discoverd
    /// </summary>
    /// <param name="device">The discoverd device</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnDeviceDiscovered(IDiscoveredBleDevice device)
    {
        // Devices is bound to the UI, so it is only changed on the main thread.
        if (!MainThread.IsMainThread)
        {
            // Posts the same call to the main thread and returns; that second call then passes
            // this check and does the work.
            MainThread.BeginInvokeOnMainThread(() => this.OnDeviceDiscovered(device));
            return;
        }

        lock (this.devicesSyncLock)
        {
            // Matches on DeviceId, so a device reported twice, for example once in a batch and
            // once on its own, gives a single item.
            var existingItem = this.Devices.FirstOrDefault(x => x.Value.DeviceId == device.DeviceId);

            if (existingItem is null)
            {
                // New items start unselected and take the name the device reports the first time
                // it is seen.
                this.Devices.Add(new BluetoothLEDeviceOptionItem
                {
                    IsSelected = false,
                    Name = device.Name,
                    Value = device
                });
            }
            else
            {
                // Only Value is replaced, so the item keeps the name from the first report even if
                // a later report differs.
                existingItem.Value = device;
            }
        }
    }

    /// <summary>
    /// Called when selection state is changed in the device items
    /// </summary>
    /// <param name="option">The selected option item</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HandleItemSelected(SingleOptionItem option)
    {
        // Choosing the item that is already selected changes nothing.
        if (option == this.selectedItem)
        {
            return;
        }

        // Options that are not device items are ignored, and the current selection stays.
        if (option is BluetoothLEDeviceOptionItem deviceOptionItem)
        {
            this.SelectedItem = deviceOptionItem;
        }
    }

    /// <summary>
    /// Begin scanning for devices
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void BeginScanningForDevices()
    {
        // Only one scan can be started; the token source stays set after a scan, so this check
        // also blocks later starts.
        if (this.IsScanning
            || this.scanCancellationTokenSource is not null)
        {
            return;
        }

        this.scanCancellationTokenSource = new CancellationTokenSource();

        // Handles a batch report by sending each device through OnDeviceDiscovered one at a time.
        async Task DevicesHandler(object ignored, IEnumerable<IDiscoveredBleDevice> bleDevices)
        {
            foreach (var device in bleDevices)
            {
                this.OnDeviceDiscovered(device);
            }
        }
        async Task DeviceDiscoveredHandler(object ignored, IDiscoveredBleDevice device)
        {
            this.OnDeviceDiscovered(device);
        }

        // A null permission result means no permission service exists, so scanning goes ahead; a
        // denied or cancelled request returns before IsScanning is set.
        async Task BeginScanning(PermissionResult? permissionResult, CancellationToken cancellationToken)
        {
            if (permissionResult is not null
                && (!permissionResult.WasGranted
                    || cancellationToken.IsCancellationRequested))
            {
                return;
            }

            this.IsScanning = true;

            // The helper is disposed when BeginScanning returns, after the finally block has
            // removed the handlers.
            using var scanHelper = new BluetoothLeScanHelper();
            scanHelper.DiscoveredBleDevices += DevicesHandler;
            scanHelper.BleDeviceDiscovered += DeviceDiscoveredHandler;

            try
            {
                // Waits until the scan finishes or the token is cancelled; the scan's result is
                // not used.
                _ = await scanHelper.BeginScanningForBluetoothLEDevicesAsync(cancellationToken);
            }
            finally
            {
                // Removing the handlers and clearing IsScanning in finally means both happen even
                // when the scan throws or is cancelled.
                scanHelper.DiscoveredBleDevices -= DevicesHandler;
                scanHelper.BleDeviceDiscovered -= DeviceDiscoveredHandler;
                this.IsScanning = false;
            }
        }


        // The permission request and scan run on a thread-pool task that is not awaited, so the
        // caller returns at once.
        _ = Task.Run(async () =>
        {
            // Reads the token inside the task and falls back to CancellationToken.None if the
            // source has become null.
            CancellationToken cancellationToken = this.scanCancellationTokenSource?.Token ?? CancellationToken.None;

            PermissionResult? permissionResult = this.permissionService is not null
                ? await this.permissionService.RequestPermissionsAsync<BluetoothLEPermissions>(PermissionRequest.RequestBefore, cancellationToken)
                : null;
            await BeginScanning(permissionResult, cancellationToken);
        });

    }

    /// <summary>
    /// Cancels scanning for devices
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void CancelScan()
    {
        // Does nothing when no scan was started or the token was already cancelled, so repeated
        // calls are harmless.
        if (this.scanCancellationTokenSource is not CancellationTokenSource tokenSource
            || tokenSource.IsCancellationRequested)
        {
            return;
        }

        tokenSource.Cancel();
        // Reset here as well as when the scan task ends, so the UI updates as soon as the user
        // cancels.
        this.IsScanning = false;
    }

    /// <summary>
    /// Event that occurs when we should close the dialog
    /// </summary>
    public event AsyncEventHandler? CloseRequested
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add => this.closeRequested += value;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove => this.closeRequested -= value;
    }

    /// <summary>
    /// Command to cancel
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    [ExcludeFromCodeCoverage]
    public IAsyncRelayCommand CancelCommand {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            if (this.cancelCommand is null)
    {
        // Built once around CancelAsync and cached in the field for later reads.
        this.cancelCommand = new global::CommunityToolkit.Mvvm.Input.AsyncRelayCommand(CancelAsync);
    }
    return this.cancelCommand;}
    }

    /// <summary>
    /// Command to confirm OK
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    [ExcludeFromCodeCoverage]
    public IAsyncRelayCommand OKCommand {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            if (this.oKCommand is null)
    {
        // Built once around OKAsync and cached, in the same way as CancelCommand.
        this.oKCommand = new global::CommunityToolkit.Mvvm.Input.AsyncRelayCommand(OKAsync);
    }
    return this.oKCommand;}
    }
}

/// <summary>
/// Option item for a <see cref="IDiscoveredBleDevice"/>
/// </summary>
public class BluetoothLEDeviceOptionItem : ValueSingleOptionItem<IDiscoveredBleDevice>
{
    /// <summary>
    /// Gets the RSSI image source
    /// </summary>
    public string RssiImageSource
    {
        // Get-only, so the initializer value is the only image source any item ever has.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
    } = "ic_rssi_1.png";
}
