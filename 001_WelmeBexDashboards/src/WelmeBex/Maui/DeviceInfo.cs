/*
 * Reports whether the main display is landscape, and raises OrientationChanged only when the
 * display actually turns. The first subscriber hooks the platform's display-info event and records
 * the starting orientation; each later notification is compared with the stored orientation.
 */
using Microsoft.Maui.Devices;

namespace WelmeBex.Maui
{
    /// <summary>
    /// The orientation of the device's main display.
    /// </summary>
    public static class DeviceInfo
    {
        public static bool IsLandscape => DeviceDisplay.Current.MainDisplayInfo.Orientation == DisplayOrientation.Landscape;

        /// <summary>
        /// Raised when the main display turns between portrait and landscape.
        /// </summary>
        public static event EventHandler? OrientationChanged
        {
            add
            {
                // Only the first subscriber records the baseline orientation, so the first turn is
                // measured against the orientation at that moment.
                if (orientationChanged is null)
                {
                    orientation = DeviceDisplay.Current.MainDisplayInfo.Orientation;
                    DeviceDisplay.Current.MainDisplayInfoChanged += OnMainDisplayInfoChanged;
                }
                orientationChanged += value;
            }
            remove => orientationChanged -= value;
        }

        private static EventHandler? orientationChanged;
        private static DisplayOrientation orientation;

        private static void OnMainDisplayInfoChanged(object? sender, DisplayInfoChangedEventArgs e)
        {
            // Display changes that keep the orientation, such as density changes, are ignored.
            if (e.DisplayInfo.Orientation == orientation)
                return;
            orientation = e.DisplayInfo.Orientation;
            orientationChanged?.Invoke(null, EventArgs.Empty);
        }
    }
}
