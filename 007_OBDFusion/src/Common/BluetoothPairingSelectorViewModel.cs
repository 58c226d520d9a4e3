namespace OBDFusion.Common;

using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

/// <summary>
/// The Bluetooth devices in range, and pairing with the one picked, which becomes the app's
/// Bluetooth adapter.
/// </summary>
public partial class BluetoothPairingSelectorViewModel(Preferences preferences, IErrorService errorService) : ObservableViewModel, IBluetoothPairingSelectorViewModel
{
    public ObservableCollection<SingleOptionItem> Devices { get; } = [];

    public SingleOptionItem? SelectedDevice { get; set; }

    public bool IsPaired { get; private set; }

    /// <summary>
    /// Lists the devices in range; a failure (no radio) is shown and leaves the list empty.
    /// </summary>
    public async Task DiscoverAsync()
    {
        try
        {
            // The radio is asked for first, as the Bluetooth driver does: no client is made without one,
            // nor when the radio can't be asked.
            if (await Task.Run(() => BluetoothRadio.Default).ContinueWith(radio => radio.IsFaulted ? null : radio.Result) is not { Mode: not RadioMode.PowerOff })
                throw new ConnectionFailureException(InterfaceCommunicationType.Bluetooth, ConnectionFailureReason.BluetoothNotEnabled);
            foreach (BluetoothDeviceInfo device in await Task.Run(() => new BluetoothClient().DiscoverDevices()))
            {
                Devices.Add(new SingleOptionItem(device.DeviceName, device.DeviceAddress));
            }
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex);
        }
    }

    [RelayCommand]
    private async Task PairAsync()
    {
        if (SelectedDevice?.Option is BluetoothAddress address && await Task.Run(() => InTheHand.Net.Bluetooth.BluetoothSecurity.PairRequest(address, null)))
        {
            preferences.BluetoothDeviceId = address.ToString("C");
            IsPaired = true;
        }
    }

    [RelayCommand]
    private Task CancelAsync()
    {
        SelectedDevice = null;
        return Task.CompletedTask;
    }
}
