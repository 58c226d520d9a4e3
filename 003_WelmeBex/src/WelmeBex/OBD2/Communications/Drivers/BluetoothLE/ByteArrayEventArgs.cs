using System;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
/// <summary>
/// Event data that exposes the passed byte array itself, uncopied, so handlers and the raiser share
/// it.
/// </summary>
public class ByteArrayEventArgs( byte[] data ) : EventArgs
{
    private readonly byte[] _data = data;

    public byte[] Data
    {
        get
        {
            return _data;
        }
    }
}
