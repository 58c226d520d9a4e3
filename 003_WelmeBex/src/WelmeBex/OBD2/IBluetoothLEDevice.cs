/*
 * Disposable Bluetooth LE device contract: connect, discover services, write bytes, disconnect,
 * and report name, identifier and state.
 */
using System;

namespace WelmeBex.OBD2
{
  internal interface IBluetoothLEDevice : IDisposable
  {
    BLEConnectionState ConnectionState { get; }
    string DeviceName { get; }
    string Identifier { get; }

    void Connect();
    void Disconnect();
    bool DiscoverServices();
    void Write(byte[] data);
  }
}
