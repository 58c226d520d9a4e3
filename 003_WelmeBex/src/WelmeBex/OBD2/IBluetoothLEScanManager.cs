using System;

namespace WelmeBex.OBD2
{
  /// <summary>
  /// Controls scanning for Bluetooth LE adapters. Scanning is started and stopped explicitly, so a
  /// caller that begins a scan is responsible for stopping it. Disposing the manager ends its
  /// lifetime.
  /// </summary>
  internal interface IBluetoothLEScanManager : IDisposable
  {
    /// <summary>
    /// Gets whether the device supports Bluetooth low energy.
    /// </summary>
    /// <value><c>true</c> if this instance is bluetooth le supported; otherwise, <c>false</c>.</value>
    bool IsBluetoothLESupported { get; }

    /// <summary>
    /// Gets whether bluetooth is enabled on the device.
    /// </summary>
    /// <value><c>true</c> if this instance is bluetooth enabled; otherwise, <c>false</c>.</value>
    bool IsBluetoothEnabled  { get; }

    /// <summary>
    /// Begins scanning for Bluetooth low energy devices.
    /// </summary>
    void BeginScanningForDevices();
    
    /// <summary>
    /// Stops scanning for Bluetooth low energy devices.
    /// </summary>
    void StopScanningForDevices();
  }
}
