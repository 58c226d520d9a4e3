/*
 * Builds a static lookup, filled once by the static constructor, that maps accessory protocol
 * strings to a HardwareDevice kind; keys match by the default ordinal, case-sensitive string
 * comparison.
 */
using WelmeBex.Core.Logging;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;
[SupportedOSPlatform("ios")]
[SupportedOSPlatform("maccatalyst")]
public static class BluetoothScanHelper
{
    internal static readonly Dictionary<string, HardwareDevice?> SupportedProtocolDevices;

    static BluetoothScanHelper()
    {
        SupportedProtocolDevices = [];
        // Two keys share VgateiCar, and Add throws on a repeated key, so each key here must be
        // distinct.
        SupportedProtocolDevices.Add("com.vgate.protocol", HardwareDevice.VgateiCar);
        SupportedProtocolDevices.Add("com.vgatepro.protocol", HardwareDevice.VgateiCar);
        SupportedProtocolDevices.Add("com.obdii.protocol", HardwareDevice.Generic);
    }
}
