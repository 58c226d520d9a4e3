namespace WelmeBex.OBD2.Communications.Drivers.WiFi;

/// <summary>
/// A WiFi adapter: its address and port.
/// </summary>
public record WifiDevice(string IpAddress, int Port);
