using System.Net.NetworkInformation;

namespace WelmeBex.InAppPurchasing;

/// <summary>
/// Kinds of internet connection, from none to the best
/// </summary>
public enum InAppPurchaseDownloadConnectionType
{
    None,
    CellularCarrierOnly,
    CellularAny,
    WiFi
}

internal static class DownloadConnectionTypeCreator
{
    /// <summary>
    /// Asks whether the current connection suffices; a network interface that is up counts as
    /// WiFi, no interface up as none.
    /// </summary>
    internal static bool CurrentInternetConnectionSuffices(Func<InAppPurchaseDownloadConnectionType, bool> suffices)
        => suffices(NetworkInterface.GetIsNetworkAvailable() ? InAppPurchaseDownloadConnectionType.WiFi : InAppPurchaseDownloadConnectionType.None);
}

/// <summary>
/// The application's download settings
/// </summary>
public class AppConfiguration
{
    public event EventHandler BuildModeChanged;

    /// <summary>
    /// Downloads need a connection better than this.
    /// </summary>
    public InAppPurchaseDownloadConnectionType FeatureDownloadConnectionType { get; set; }

    /// <summary>
    /// No file records a build mode change here.
    /// </summary>
    public bool BuildModeChangedFileExists => false;
}

public static class AppConfigurationServices
{
    public static AppConfiguration AppConfiguration { get; } = new();
}

/// <summary>
/// Asks for access to the local network where a platform needs it; none does here.
/// </summary>
internal class WifiAccessControl
{
    internal void RequestAccessToWifiIfNeeded(Action accessGranted, Core.Logging.IMessageLogService messageLogService) => accessGranted();
}
