using Android.Bluetooth;
using Android.OS;
using Java.Lang;
using Java.Util;
using WelmeBex.OBD2.Logging;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

[Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "SpecialNamespace=\"n\", SpecialName=\"qn\"")]
internal class BluetoothLEDevice : BluetoothGattCallback, IBluetoothLEDevice, IDisposable
{
    private bool disposed;
    private BluetoothGattCharacteristic writeDataCharacteristic;
    private readonly MessageLog messageLog;
    private BluetoothGatt gatt;
    /// <summary>
    /// Each pending operation has its own completion source, so a callback completes only the step
    /// that is waiting for it.
    /// </summary>
    private TaskCompletionSource connectTaskCompletionSource;
    private TaskCompletionSource discoveryTaskCompletionSource;
    /// <summary>
    /// Characteristic writes block on this event until the write callback signals, which allows one
    /// outstanding write at a time.
    /// </summary>
    private ManualResetEvent characteristicWriteResetEvent;
    private readonly BluetoothLeDiscoveryTracker discoveryTracker;
    private BLEConnectionState connectionState;
    private BluetoothDevice bluetoothDevice;
    private TaskCompletionSource writeSingleDescriptorTaskCompletionSource;

    public BLEConnectionState ConnectionState
    {
        get;
        private set;
    }

    public string Identifier
    {
        get;
    }

    internal BluetoothDevice BluetoothDevice
    {
        get;
        private set;
    }

    /// <summary>
    /// Dual-mode adapters also support classic Bluetooth; see
    /// DualModeRequiresClassicBluetoothException.
    /// </summary>
    public bool IsDualMode
    {
        get;
    }

    public string DeviceName
    {
        get;
    }

    public ServiceAndCharacteristicPairs ServiceAndCharacteristicPairs
    {
        get;
    }

    /// <summary>
    /// Android API 33 changed several GATT write and descriptor calls, so code paths branch on this
    /// flag.
    /// </summary>
    private static bool IsApi33OrNewer
    {
        get;
    }
}
