/*
 * Reports the running device's operating system and form factor, both as boolean checks and as the
 * MAUI DevicePlatform and DeviceIdiom values.
 */
namespace WelmeBex.AppCore.Services
{
    public interface IDeviceInformationService
    {
        bool IsAndroid { get; }
        bool IsiOS { get; }
        bool IsWindows { get; }
        bool IsTablet { get; }
        bool IsDesktop { get; }
        bool IsPhone { get; }

        /// <summary>
        /// The platform and the form factor themselves.
        /// </summary>
        Microsoft.Maui.Devices.DevicePlatform Platform { get; }
        Microsoft.Maui.Devices.DeviceIdiom DeviceType { get; }
    }
}
