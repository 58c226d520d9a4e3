using System;
using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Controls screen behavior that affects the app, such as keeping the screen awake and showing
    /// the status bar.
    /// </summary>
    public interface IDeviceDisplayService
    {
        /// <summary>
        /// Raised when the device's display properties change, for example its size or orientation.
        /// </summary>
        event EventHandler DisplayInfoChanged;

        /// <summary>
        /// The device's Wi-Fi (its local network) is on.
        /// </summary>
        bool WiFiIsEnabled { get; }

        /// <summary>
        /// Turns the device's Wi-Fi on.
        /// </summary>
        void EnableWiFi();

        /// <summary>
        /// Shows the settings where the device joins a Wi-Fi network; true when they were shown.
        /// </summary>
        Task<bool> ShowWiFiSettingsDialogAsync();

        /// <summary>
        /// Lets the screen turn off again under the normal system timeout.
        /// </summary>
        Task DisableKeepScreenOnAsync();
        /// <summary>
        /// Keeps the screen awake; the result is true if the request succeeded.
        /// </summary>
        Task<Boolean> EnableKeepScreenOnAsync();

        /// <summary>
        /// Switches the status bar between shown and hidden.
        /// </summary>
        void ShowOrHideStatusBar();

        /// <summary>
        /// True when the device can keep its screen awake.
        /// </summary>
        bool CanKeepScreenOn();

        /// <summary>
        /// Keeps the screen awake, or lets it sleep again.
        /// </summary>
        void SetIsScreenOn(bool isScreenOn);

        /// <summary>
        /// Switches mirroring the screen to a head-up display; the new state, or null when it
        /// could not be switched.
        /// </summary>
        bool? ToggleMirrorScreenMode();

        /// <summary>
        /// Whether the screen is mirrored to a head-up display; null when that is not known.
        /// </summary>
        bool? GetIsMirroringScreenToHud();
    }
}
