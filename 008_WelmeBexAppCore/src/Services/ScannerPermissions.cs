namespace WelmeBex.AppCore.Services;

/// <summary>
/// Where the permissions that the scan tool's adapter needs stand.
/// </summary>
public enum ScannerPermissions
{
    Granted,
    /// <summary>
    /// Not granted yet: the user can be asked.
    /// </summary>
    NeedsPrompting,
    /// <summary>
    /// Refused for good, or not to be had on this device.
    /// </summary>
    Denied,
}
