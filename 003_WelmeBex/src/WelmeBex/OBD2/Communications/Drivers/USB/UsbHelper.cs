using WelmeBex.Core.Logging;


namespace WelmeBex.OBD2.Communications.Drivers.USB
{
    public static class UsbHelper
    {
        /// <summary>
        /// Gets whether USB Host devices are supported on this Android device.
        /// Use this to check for USB Host support before listing information about
        /// USB devices such as OBD adapters.
        /// </summary>
        public static bool IsUsbHostSupported { get; }
    }
}
