using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;

namespace WelmeBex.Utilities;

/// <summary>
/// Small device checks the view models share.
/// </summary>
public static class Helpers
{
    /// <summary>
    /// True when the battery is below 20% and not charging; a device that reports no battery
    /// counts as not low.
    /// </summary>
    public static bool IsBatteryLow()
    {
        try
        {
            return Battery.Default.ChargeLevel < 0.2 && Battery.Default.State != BatteryState.Charging;
        }
        catch (NotImplementedException)
        {
            return false;
        }
    }

    /// <summary>
    /// True when the caller runs off the app's main thread; a platform with no main thread of its
    /// own counts as on it.
    /// </summary>
    public static bool IsOffTheMainThread
    {
        get
        {
            try
            {
                return !MainThread.IsMainThread;
            }
            catch (NotImplementedException)
            {
                return false;
            }
        }
    }
}
