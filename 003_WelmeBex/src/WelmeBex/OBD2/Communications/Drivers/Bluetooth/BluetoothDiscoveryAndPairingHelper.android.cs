/*
 * Holds the state for Android Bluetooth discovery and pairing: callbacks for found and updated
 * devices, flags for a running discovery or pairing, and a set of seen addresses. It implements
 * the responder interface that receives discovery and pairing events.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Bluetooth;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Interfaces;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth
{
    public partial class BluetoothDiscoveryAndPairingHelper
        : IBluetoothPairingDiscoveryResponder
    {
        readonly IBroadcastReceiverManager broadcastReceiverManager;
        readonly BluetoothPairingBroadcastReceiver receiver;
        Action<BluetoothDevice> onDeviceDiscovered;
        Action<BluetoothDevice> onDeviceUpdated;
        bool isDiscovering;
        readonly HashSet<string> discoveredDeviceAddresses;
        bool isPairing;
        /// <summary>
        /// A bool task that a pairing attempt can await and a pairing result can complete.
        /// </summary>
        TaskCompletionSource<bool> pairingTaskCompletionSource;
    }
}
