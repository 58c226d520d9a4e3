using WelmeBex.OBD2.Communications.Drivers.WiFi;

namespace WelmeBex.OBD2.Communications.Drivers.WiFi
{
    /// <summary>
    /// Settings specific to WiFi adapter connections.
    /// </summary>
    public class WifiSettings : ConnectionSettings
    {
        /// <summary>
        /// Defaults to 35000, the port many adapters listen on.
        /// </summary>
        private int port = 35000;

        /// <summary>
        /// Gets the default.
        /// </summary>
        public static WifiSettings Default { get; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        public int Port
        {
            get => port;
            set => port = value;
        }
    }
}
