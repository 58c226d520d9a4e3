/*
 * Presents an LE device as a stream. Writes go straight to the device, while incoming
 * notifications are pushed into the base buffer. Because data arrives that way, the device-polling
 * hooks do nothing and report no data. The handler is attached on construction and detached on
 * dispose.
 */
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

internal class BluetoothLEStream : BufferBackedStream
{
    private IBluetoothLEDevice bluetoothLEDevice;
    private int readTimeout;
    private int writeTimeout;

    public override int ReadTimeout
    {
        get => readTimeout;
        set => readTimeout = value;
    }

    public override int WriteTimeout
    {
        get => writeTimeout;
        set => writeTimeout = value;
    }

    internal BluetoothLEStream(IBluetoothLEDevice bluetoothLEDevice) : base(true)
    {
        this.bluetoothLEDevice = bluetoothLEDevice;
        bluetoothLEDevice.DataAvailable += HandleDataAvailable;
    }

    /// <summary>
    /// Notifications arrive on another thread and go straight into the buffer.
    /// </summary>
    private void HandleDataAvailable(object sender, ByteArrayEventArgs e) => AddToBuffer(e.Data);

    protected override void ClearDeviceRxBuffer()
    {
    }

    protected override bool IsDeviceDataAvailable() => false;

    protected override int ReadFromDeviceToBuffer() => 0;

    /// <summary>
    /// Copies just the requested slice, since the device takes a whole array per write.
    /// </summary>
    public override void Write(byte[] buffer, int offset, int count) => bluetoothLEDevice.Write(buffer.AsSpan(offset, count).ToArray());

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            bluetoothLEDevice.DataAvailable -= HandleDataAvailable;
        base.Dispose(disposing);
    }
}
