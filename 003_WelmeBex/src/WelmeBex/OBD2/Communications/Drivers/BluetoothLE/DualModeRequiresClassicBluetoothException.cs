/*
 * Reports a Bluetooth LE unable-to-connect failure and carries the device involved, so a caller
 * can read it from BluetoothDevice.
 */
using InTheHand.Bluetooth;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

public class DualModeRequiresClassicBluetoothException : ConnectionFailureException
{
    private static readonly string ErrorResolution;
    private readonly BluetoothDevice bluetoothDevice;

    internal DualModeRequiresClassicBluetoothException(BluetoothDevice bluetoothDevice)
        : base(InterfaceCommunicationType.BluetoothLE, ConnectionFailureReason.BluetoothUnableToConnectToDevice, ErrorResolution)
    {
        this.bluetoothDevice = bluetoothDevice;
    }

    public BluetoothDevice BluetoothDevice => bluetoothDevice;
}
