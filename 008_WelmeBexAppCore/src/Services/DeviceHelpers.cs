/*
 * Sorts a device into desktop or tablet from its platform and idiom.
 */
using Microsoft.Maui.Devices;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Form-factor checks on a platform and idiom.
/// </summary>
public static class DeviceHelpers
{
    public static bool IsDesktopPlatform(DevicePlatform platform) =>
        platform == DevicePlatform.WinUI || platform == DevicePlatform.MacCatalyst || platform == DevicePlatform.macOS;

    /// <summary>
    /// A desktop platform is never a tablet, even with a Tablet idiom: WinUI reporting Tablet gives
    /// false.
    /// </summary>
    public static bool IsTablet(DevicePlatform platform, DeviceIdiom deviceType) =>
        !IsDesktopPlatform(platform) && deviceType == DeviceIdiom.Tablet;
}
