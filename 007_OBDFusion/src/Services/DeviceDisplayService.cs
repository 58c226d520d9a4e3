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
