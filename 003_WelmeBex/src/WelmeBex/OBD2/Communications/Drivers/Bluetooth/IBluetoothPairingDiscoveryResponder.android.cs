/*
 * Callbacks for discovery starting and finishing, each device found, and each pairing outcome with
 * its success flag.
 */
using Android.Bluetooth;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth
{
    interface IBluetoothPairingDiscoveryResponder
    {
        void DiscoveryStarted();
        void DiscoveryFinished();
        void DeviceFound(BluetoothDevice device);
        void PairingCompleted(BluetoothDevice device, bool didSucceed);
    }
}
