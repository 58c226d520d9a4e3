using System.Net.NetworkInformation;
using Microsoft.Maui.Devices;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// The device's main display: its changes and whether the screen is kept on.
/// </summary>
public sealed class DeviceDisplayService : IDeviceDisplayService
{
    private EventHandler displayInfoChanged;

    /// <summary>
    /// Raised when the main display's size, density or orientation changes; the platform's display
    /// is watched only while there are handlers.
    /// </summary>
    public event EventHandler DisplayInfoChanged
    {
        add
        {
            if (displayInfoChanged == null)
                DeviceDisplay.Current.MainDisplayInfoChanged += OnMainDisplayInfoChanged;
            displayInfoChanged += value;
        }
        remove
        {
            displayInfoChanged -= value;
            if (displayInfoChanged == null)
                DeviceDisplay.Current.MainDisplayInfoChanged -= OnMainDisplayInfoChanged;
        }
    }

    /// <summary>
    /// On a desktop the adapter's network is joined through the system's network, which is on when
    /// a network interface other than loopback (Wi-Fi or Ethernet) is up.
    /// </summary>
    public bool WiFiIsEnabled => NetworkInterface.GetAllNetworkInterfaces().Any(networkInterface =>
        networkInterface.OperationalStatus == OperationalStatus.Up && networkInterface.NetworkInterfaceType is NetworkInterfaceType.Wireless80211 or NetworkInterfaceType.Ethernet);

    /// <summary>
    /// The desktop's network is the system's to switch on; the app leaves it as it is.
    /// </summary>
    public void EnableWiFi()
    {
    }

    /// <summary>
    /// The Wi-Fi networks are joined in the system's settings, opened from the app's.
    /// </summary>
    public async Task<bool> ShowWiFiSettingsDialogAsync()
    {
        await MainThread.InvokeOnMainThreadAsync(AppInfo.Current.ShowSettingsUI);
        return true;
    }

    public Task DisableKeepScreenOnAsync() => MainThread.InvokeOnMainThreadAsync(() => DeviceDisplay.Current.KeepScreenOn = false);

    /// <summary>
    /// True when the screen is now kept on.
    /// </summary>
    public Task<bool> EnableKeepScreenOnAsync() => MainThread.InvokeOnMainThreadAsync(() =>
    {
        DeviceDisplay.Current.KeepScreenOn = true;
        return DeviceDisplay.Current.KeepScreenOn;
    });

    /// <summary>
    /// MAUI has no status bar API of its own, so the platform's status bar stays as it is.
    /// </summary>
    public void ShowOrHideStatusBar()
    {
    }

    public bool CanKeepScreenOn() => true;

    public void SetIsScreenOn(bool isScreenOn) => MainThread.BeginInvokeOnMainThread(() => DeviceDisplay.Current.KeepScreenOn = isScreenOn);

    /// <summary>
    /// The head-up display is a device that mirrors the screen onto the windscreen; this machine
    /// has none (a plain stand-in), so mirroring can't be switched and the screen is not mirrored.
    /// </summary>
    public bool? ToggleMirrorScreenMode() => null;

    public bool? GetIsMirroringScreenToHud() => false;

    private void OnMainDisplayInfoChanged(object sender, DisplayInfoChangedEventArgs e) => displayInfoChanged?.Invoke(this, EventArgs.Empty);
}
