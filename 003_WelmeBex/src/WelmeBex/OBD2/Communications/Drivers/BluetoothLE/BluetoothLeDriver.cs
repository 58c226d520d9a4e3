/*
 * Desktop LE driver built on the shared base driver. It supplies the scanner, the failure advice
 * and how devices are wrapped. A device that is already connected is found by identifier and
 * reused only when its GATT server reports a link.
 */
using InTheHand.Bluetooth;
using WelmeBex.OBD2.Logging;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

internal class BluetoothLeDriver : BaseBluetoothLeDriver
{
    internal BluetoothLeDriver(MessageLog messageLog) : base(messageLog)
    {
    }

    internal static string ErrorConnectingResolution => OBD2Localization.PleaseVerifyThatTheSpecifiedDeviceIsAvailableOnTheExpectedPort;

    protected override string ConnectFailureResolution => ErrorConnectingResolution;

    protected override IBluetoothLEScanManager CreateBluetoothLEScanManager() => new BluetoothLEScanManager(null);

    /// <summary>
    /// The package asks for access itself when it first scans or connects.
    /// </summary>
    protected override Task EnsureBluetoothAuthorizedAsync(IBluetoothLEScanManager scanManager) => Task.CompletedTask;

    protected override IBluetoothLEDevice FindConnectedBleDeviceByIdentifier(string macAddress, IBluetoothLEScanManager scanManager)
    {
        // Blocks on the async lookup. It returns null when no device is found or its server is not
        // connected.
        var device = BluetoothDevice.FromIdAsync(macAddress).GetAwaiter().GetResult();
        return device?.Gatt.IsConnected == true ? new BluetoothLEDevice(device, messageLog) : null;
    }

    protected override IBluetoothLEDevice CreateBluetoothLEDevice(DiscoveredBleDevice discoveredDevice, IBluetoothLEScanManager scanManager) => new BluetoothLEDevice(discoveredDevice.Peripheral, messageLog);
}
