/*
 * Lets the user pick a BLE device from a live scan. LoadDataAsync requests Bluetooth permission
 * and, if it is granted, starts a scan. Each named device the scan reports is added to Devices
 * once, on the main thread, in ordinal name order. Choosing a device, Cancel, or OK with a
 * selection ends the scan by setting IsScanning to false, which cancels and disposes the shared
 * token source. Cancel, and OK with a selection, then raise CloseRequested.
 */
using CommunityToolkit.Mvvm.Input;

using System.Collections.ObjectModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public partial class BluetoothLEDeviceSelectorViewModel : ObservableViewModel, ICloseableAsync
{
   readonly IPermissionService permissionService;
   readonly IDialogService dialogService;
   readonly IErrorService errorService;
   /// <summary>
   /// The token source of the scan in progress, or null. It is replaced on each start and released
   /// whenever IsScanning goes false, and the finishing scan compares its identity to tell whether
   /// it is still current.
   /// </summary>
   CancellationTokenSource? scanCancellationTokenSource;
   /// <summary>
   /// Makes the duplicate check and the sorted insert into Devices a single step.
   /// </summary>
   readonly Lock devicesSyncLock = new();
   BluetoothLEDeviceOptionItem? selectedItem;
   bool isScanning;

   /// <summary>
   /// Initializes a new instance of the <see cref="BluetoothLEDeviceSelectorViewModel"/> class.
   /// </summary>
   public BluetoothLEDeviceSelectorViewModel(IPermissionService permissionService,
                                             IDialogService dialogService,
                                             IErrorService errorService)
   {
      this.permissionService = permissionService;
      this.dialogService = dialogService;
      this.errorService = errorService;
   }

   public BluetoothLEDeviceOptionItem? SelectedItem
   {
      get => selectedItem;
      // Null is ignored, because HandleItemSelected returns on anything that is not a device
      // option. Only IsItemSelected gets a change notification, not SelectedItem.
      set => HandleItemSelected(value);
   }

   public bool IsScanning
   {
      get => isScanning;
      private set
      {
         // Setting false cancels and disposes the token source first, so it also stops a running
         // scan; with no source it only notifies.
         if (value is false)
         {
            // We can cancel the scan token now that scanning is complete
            DisposeScanCancellationTokenSource();
         }

         isScanning = value;
         OnPropertyChanged();
      }
   }

   public bool IsItemSelected => SelectedItem is not null;


   public IDiscoveredBleDevice? SelectedDevice => SelectedItem?.Value;

   /// <summary>
   /// Gets the devices.
   /// </summary>
   public ObservableCollection<BluetoothLEDeviceOptionItem> Devices { get; } = new();

   void OnDeviceDiscovered(IDiscoveredBleDevice device)
   {
      // Devices with an empty or blank name never reach the list.
      if (string.IsNullOrWhiteSpace(device.Name))
      {
         return;
      }

      MainThread.BeginInvokeOnMainThread(() =>
      {
         lock (devicesSyncLock)
         {
            // A device whose Identifier is already listed is skipped, so repeated reports add only
            // one row.
            if (Devices.Any(d => d.Value.Identifier == device.Identifier))
            {
               return;
            }

            // Find the right insertion point to keep sorted
            var insertionIndex = 0;
            var currentDevicesCount = Devices.Count;

            // Walks forward while the listed name sorts before the new one. With "Alpha" and
            // "Delta" listed, "Beta" stops at index 1. An equal name stops at once, landing before
            // the existing entry.
            while (insertionIndex < currentDevicesCount && string.Compare(Devices[insertionIndex].Name, device.Name, StringComparison.Ordinal) < 0)
            {
               insertionIndex++;
            }

            Devices.Insert(insertionIndex, new BluetoothLEDeviceOptionItem
            {
               Value = device,
               Name = device.Name
            });
         }
      });
   }

   void HandleItemSelected(SingleOptionItem? option)
   {
      if (option is not BluetoothLEDeviceOptionItem deviceOption)
      {
         return;
      }

      // Reselecting the same device, matched by Identifier, returns without cancelling the scan or
      // notifying.
      if (IsItemSelected && AreOptionsEqual(SelectedItem!, deviceOption))
      {
         return;
      }

      selectedItem = deviceOption;
      // Picking a device ends the scan.
      CancelScan();
      OnPropertyChanged(nameof(IsItemSelected));
   }

   void BeginScanningForDevices()
   {
      // Ends any earlier scan first, so at most one token source is live and the earlier scan's
      // continuation no longer counts as current.
      CancelScan();
      IsScanning = true;
      var tokenSource = scanCancellationTokenSource = new();
      var token = tokenSource.Token;

      var bleHelper = new BluetoothLeScanHelper();
      bleHelper.OnDeviceFound += OnDeviceDiscovered;

      // A scan that ends by itself or fails, and is still the current one, stops IsScanning.
      _ = Task.Run(() =>
                   {
                      return bleHelper.StartScanningAsync(token);
                   }).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
                   {
                      // After CancelScan or a newer scan, the field is null or another source, so
                      // an older scan cannot clear a newer scan's IsScanning.
                      if (scanCancellationTokenSource == tokenSource)
                         IsScanning = false;
                   }));
   }

   /// <summary>
   /// Two options count as the same device when their Identifier values match, whatever their
   /// names.
   /// </summary>
   static bool AreOptionsEqual(BluetoothLEDeviceOptionItem first, BluetoothLEDeviceOptionItem second) => first.Value.Identifier == second.Value.Identifier;

   void DisposeScanCancellationTokenSource()
   {
      // Cancel comes before Dispose so the scan sees the cancellation; nulling the field marks
      // that no scan is current.
      scanCancellationTokenSource?.Cancel();
      scanCancellationTokenSource?.Dispose();
      scanCancellationTokenSource = null;
   }

   /// <summary>
   /// Allows us to cancel the current BLE scan
   /// </summary>
   public void CancelScan()
   {
      IsScanning = false;
   }

   // Implement ICloseableAsync
   /// <inheritdoc cref="ICloseableAsync.CloseRequested"/>
   public event AsyncEventHandler? CloseRequested;

   [RelayCommand]
   async Task Cancel()
   {
      CancelScan();

      // Clearing the selection makes SelectedDevice null, so the caller sees that no device was
      // chosen.
      selectedItem = null;
      OnPropertyChanged(nameof(IsItemSelected));

      await CloseAsync().ConfigureAwait(false);
   }

   /// <summary>
   /// With no subscriber this returns a completed task rather than null, so callers can always
   /// await it.
   /// </summary>
   public Task CloseAsync() => CloseRequested?.InvokeAsync(this) ?? Task.CompletedTask;

   [RelayCommand]
   async Task OK()
   {
      // OK closes only with a device selected.
      if (SelectedItem is not null)
      {
         CancelScan();

         await CloseAsync().ConfigureAwait(false);
      }
   }

   async Task LoadDataAsync()
   {
               var permissionsResult = await permissionService.CheckAndRequestBluetoothPermission().ConfigureAwait(false);

               if (permissionsResult is PermissionResult.Granted)
               {
                  // BeginScanningForDevices returns as soon as the scan task is launched, so this
                  // await does not wait for the scan to end.
                  await Task.Run(BeginScanningForDevices).ConfigureAwait(false);
               }
               else
               {
                  // Restricted gets a message naming the app and asking for the OS setting to be
                  // changed; any other refusal gets the short message.
                  var errorMessage = permissionsResult is PermissionResult.Restricted
                     ? $"{AppInfo.Current.Name} must be given permission to use Bluetooth in order to scan for BLE devices. Please adjust your the permissions for {AppInfo.Current.Name} in your OS and try again."
                     : "Bluetooth access was not granted";

                  await errorService.ShowError(new UnauthorizedAccessException(errorMessage)).ConfigureAwait(false);
               }
   }

   /// <summary>
   /// Starts the scan when the selector is shown.
   /// </summary>
   public Task OnSubscribedAsync() => LoadDataAsync();
}
