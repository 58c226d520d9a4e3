namespace WelmeBex.Utilities.Logging;

/// <summary>
/// What a data log records of the vehicle and the adapter's logging module.
/// </summary>
public class LoggingModuleInfo
{
    public string VIN { get; init; }
    public string FirmwareInfo { get; init; }
    public string HardwareInfo { get; init; }
    public string WiFiInfo { get; init; }
    public string BluetoothInfo { get; init; }
}
