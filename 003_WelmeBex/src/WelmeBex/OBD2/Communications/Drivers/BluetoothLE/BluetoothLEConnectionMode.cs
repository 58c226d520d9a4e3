/*
 * Defines whether a Bluetooth LE adapter is chosen automatically or by hand, each with a localized
 * label, and the four states a BLE link moves through.
 */
using System.Reflection;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    [Obfuscation(Exclude = false)]
    public enum BluetoothLEConnectionMode
    {
        [GeneralResourcefulDescription(StringsKeys.Automatic)]Automatic,
        [GeneralResourcefulDescription(StringsKeys.Manual)]Manual
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum BLEConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting
    }

}
