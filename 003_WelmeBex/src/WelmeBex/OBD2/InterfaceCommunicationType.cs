using System.ComponentModel;

using NineRays.Obfuscator;

using WelmeBex.Resources.General;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum InterfaceCommunicationType
  {
    [GeneralResourcefulDescription(StringsKeys.Interface_Wifi)]
    Wifi,

    [GeneralResourcefulDescription(StringsKeys.Interface_BluetoothLE)]
    BluetoothLE,

    [Description("Automatic Car Adapter")]
    AutomaticCarAdapter,

    [Description("Vinli Adapter")]
    VinliAdapter,

    /// <summary>
    /// Bluetooth is labelled with the IxtaVel MX+ model name rather than a generic label. Wi-Fi,
    /// BLE and demo mode use localized resource strings.
    /// </summary>
    [Description("IxtaVel MX+")]
    Bluetooth,

    [GeneralResourcefulDescription(StringsKeys.Interface_DemoMode)]
    DemoMode,
  }
}
