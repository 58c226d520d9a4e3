/*
 * Declares an Android broadcast receiver for Bluetooth pairing and discovery events, holding the
 * responder interface those events are passed to.
 */
using Android.Bluetooth;
using Android.Content;
using System.Reflection;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth
{
    [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "SpecialNamespace=\"n\", SpecialName=\"bpbr\"")]
    partial class BluetoothPairingBroadcastReceiver
        : BroadcastReceiver
    {
        readonly IBluetoothPairingDiscoveryResponder bluetoothPairingDiscoveryResponder;
    }
}
