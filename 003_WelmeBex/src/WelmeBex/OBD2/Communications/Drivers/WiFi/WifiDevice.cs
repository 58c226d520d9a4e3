using System.Reflection;

namespace WelmeBex.OBD2.Communications.Drivers.WiFi
{
    /// <summary>
    /// Known Wi-Fi adapters; Custom means the user enters their own settings.
    /// </summary>
    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum WifiDevice
    {
        [System.ComponentModel.Description("ELM327 Generic")]Elm327Generic,
        [System.ComponentModel.Description("IxtaVel MX Wi-Fi")]IxtaVelMXWifi,
        [System.ComponentModel.Description("IxtaVel Wi-Fi")]IxtaVelWifi,
        [System.ComponentModel.Description("Kiwi Wi-Fi")]KiwiWifi,
        [System.ComponentModel.Description("OBDKey WLAN")]OBDKeyWLAN,
        [System.ComponentModel.Description("Custom")]Custom,
    }
}
