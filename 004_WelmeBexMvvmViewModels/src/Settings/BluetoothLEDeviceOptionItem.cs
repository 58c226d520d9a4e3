/*
 * Wraps a discovered BLE device as a single-choice option and picks a signal-strength icon from
 * its RSSI.
 */
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public class BluetoothLEDeviceOptionItem : ValueSingleOptionItem<IDiscoveredBleDevice>
{
   /// <summary>
   /// Arms are tried in order and use strict "&lt;", so an RSSI of exactly minus one interval still
   /// shows strong.
   /// </summary>
   public string RssiImageSource => Value.Rssi switch
   {
      < -(BluetoothLeScanHelper.SignalStrengthInterval * 3) => "wifi_very_weak.png",
      < -(BluetoothLeScanHelper.SignalStrengthInterval * 2) => "wifi_weak.png",
      < -(BluetoothLeScanHelper.SignalStrengthInterval) => "wifi_medium.png",
      _ => "wifi_strong.png"
   };
}
