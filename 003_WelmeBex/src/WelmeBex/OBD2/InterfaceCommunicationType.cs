using System.ComponentModel;

using NineRays.Obfuscator;

using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.Communications
{
  [Obfuscate]
  public enum InterfaceCommunicationType
  {
    [GeneralResourcefulDescription(StringsKeys.USB)]
    Usb,

    [GeneralResourcefulDescription(StringsKeys.Interface_Wifi)]
    Wifi,

    /// <summary>
    /// Bluetooth is labelled with the IxtaVel MX+ model name rather than a generic label. Wi-Fi,
    /// BLE and demo mode use localized resource strings.
    /// </summary>
    [Description("IxtaVel MX+")]
    Bluetooth,

    /// <summary>
    /// The built-in emulated adapter: a simulated vehicle answers, no hardware is involved.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.Interface_DemoMode)]
    DemoMode,

    [GeneralResourcefulDescription(StringsKeys.Interface_BluetoothLE)]
    BluetoothLE,

    [Description("Automatic Car Adapter")]
    AutomaticCarAdapter,

    [Description("Vinli Adapter")]
    VinliAdapter,
  }
}
