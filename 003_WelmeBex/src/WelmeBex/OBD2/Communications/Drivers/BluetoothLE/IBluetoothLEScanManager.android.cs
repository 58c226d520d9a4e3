/*
 * Exposes initialization, checks that Bluetooth LE is supported and that Bluetooth is enabled, and
 * a cancellable scan that returns the devices found.
 */
using System;
using System.Threading.Tasks;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    interface IBluetoothLEScanManager
        : IDisposable
    {
        Task InitializeAsync();
        Task<bool> IsBluetoothLESupportedAsync();
        Task<bool> IsBluetoothEnabledAsync();
        Task<BluetoothLEScanResults> ScanForDevicesAsync(BluetoothLEScanOptions options, System.Threading.CancellationToken cancellationToken);
    }
}
