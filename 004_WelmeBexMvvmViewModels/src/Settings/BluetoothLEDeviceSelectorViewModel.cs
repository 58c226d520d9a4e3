using CommunityToolkit.Mvvm.Input;

using System.Runtime.Versioning;
using System.Collections.ObjectModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using static WelmeBex.AppCore.Services.IErrorService.ErrorCategories;

namespace WelmeBex.Mvvm.ViewModels.Settings;

[SupportedOSPlatform("ios")]
[SupportedOSPlatform("maccatalyst")]
public partial class BluetoothLEDeviceSelectorViewModel : ObservableViewModel, ICloseableAsync
{
   readonly IPermissionService permissionService;
   readonly IDialogService dialogService;
   readonly IErrorService errorService;
   CancellationTokenSource? scanCancellationTokenSource;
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
      set => HandleItemSelected(value);
   }

   public bool IsScanning
   {
      get => isScanning;
      private set
      {
         if (value is false)
         {
            // We can cancel the scan token now that scanning is complete
            DisposeScanCancellationTokenSource();
         }

         isScanning = value;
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
      if (string.IsNullOrWhiteSpace(device.Name))
      {
         return;
      }

      Execute.OnUIThread(() =>
      {
         lock (devicesSyncLock)
         {
            if (Devices.Any(d => d.Value.Id == device.Id))
            {
               return;
            }

            // Find the right insertion point to keep sorted
            var insertionIndex = 0;
            var currentDevicesCount = Devices.Count;

            while (insertionIndex < currentDevicesCount && string.Compare(Devices[insertionIndex].Name, device.Name, StringComparison.Ordinal) < 0)
            {
               insertionIndex++;
            }

            Devices.Insert(insertionIndex, new BluetoothLEDeviceOptionItem
            {
               Value = device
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

      if (IsItemSelected && AreOptionsEqual(SelectedItem!, deviceOption))
      {
         return;
      }

      selectedItem = deviceOption;
      CancelScan();
      OnPropertyChanged(nameof(IsItemSelected));
   }

   void BeginScanningForDevices()
   {
      if (permissionService.IsPermissionGranted<Permissions.Bluetooth>() is false)
      {
         _ = errorService.HandleErrorAsync(new PermissionDeniedException(Ble, "You can not scan for BLE devices without Bluetooth access"));
         return;
      }

      IsScanning = true;
      scanCancellationTokenSource = new();

      var bleHelper = new BluetoothLeScanHelper();
      bleHelper.OnDeviceFound += OnDeviceDiscovered;

      _ = Task.Run(() =>
                   {
                      return bleHelper.StartScanningAsync(scanCancellationTokenSource.Token);
                   });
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

      selectedItem = null;
      OnPropertyChanged(nameof(IsItemSelected));

      _ = await Fault.AssertIsNotNullAsync(CloseRequested,
                                       this,
                                       errorService.GetUnexpectedErrorResultOption(Ble,
                                                                                   [GetError()])).ConfigureAwait(false);

      await CloseRequested.Invoke(this, EventArgs.Empty).ConfigureAwait(false);
   }

   [RelayCommand]
   async Task OK()
   {
      var unexpectedErrorResultOption = errorService.GetUnexpectedErrorResultOption(Ble, [GetError()]);

      if (await Fault.AssertIsNotNullAsync(SelectedItem, this, unexpectedErrorResultOption, dialogService).ConfigureAwait(false) is false)
      {
         CancelScan();

         _ = await Fault.AssertIsNotNullAsync(CloseRequested, this, unexpectedErrorResultOption).ConfigureAwait(false);

         await CloseRequested.Invoke(this, EventArgs.Empty).ConfigureAwait(false);
      }
   }

   [SupportedOSPlatform("android")]
   [SupportedOSPlatform("ios")]
   [SupportedOSPlatform("maccatalyst")]
   async Task LoadDataAsync()
   {
#if WINDOWS
      await Execute.OnThreadPoolAsync(BeginScanningForDevices).ConfigureAwait(false);
#else
               var permissionsResult = await permissionService.RequestIfNecessaryAsync<Permissions.Location>().ConfigureAwait(false);

               if (permissionsResult is PermissionResult.Granted)
               {
                  _ = await Execute.OnThreadPoolAsync(BeginScanningForDevices).ConfigureAwait(false);
               }
               else
               {
                  var errorMessage = permissionsResult is PermissionResult.Restricted
                     ? $"{AppInfo.Current.Name} must be given permission to capture your location in order to scan for BLE devices. Please adjust your the permissions for {AppInfo.Current.Name} in your OS and try again."
                     : "Location access was not granted";

                  _ = await errorService.HandleErrorAsync(new PermissionDeniedException(Ble, errorMessage)).ConfigureAwait(false);
               }
#endif
   }

   /// <inheritdoc cref="ViewModel.OnSubscribed" />
   protected override async Task OnSubscribedAsync()
   {
      await base.OnSubscribedAsync().ConfigureAwait(false);

      await LoadDataAsync().ConfigureAwait(false);
   }
}
