using Android.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

/// <summary>
/// Stream over a BLE device link, with reads and writes served through the buffer of the
/// BufferBackedStream base.
/// </summary>
internal class BluetoothLEStream : BufferBackedStream
{
    private IBluetoothLEDevice bluetoothLEDevice;
    private int readTimeout;
    private int writeTimeout;

    /// <summary>
    /// Timeouts are overridden here because the base Stream has no timeout support of its own.
    /// </summary>
    public override int ReadTimeout
    {
        get;
        set;
    }

    public override int WriteTimeout
    {
        get;
        set;
    }
}
