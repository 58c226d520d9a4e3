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
        /// Name or address of the adapter; nothing until the user or the app's settings give one.
        /// </summary>
        private string host;

        /// <summary>
        /// Gets the default: port 35000 and no host.
        /// </summary>
        public static WifiSettings Default { get; } = new WifiSettings();

        public string Host
        {
            get => host;
            set => host = value;
        }

        public WifiAdapterTypes WifiAdapterType { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        public int Port
        {
            get => port;
            set => port = value;
        }

        internal override string GetConnectionName() => $"{host}:{port}";
    }

    /// <summary>
    /// Which kind of Wi-Fi adapter the settings were made for.
    /// </summary>
    public enum WifiAdapterTypes
    {
        generic,
        ixtavel_v1_point_5
    }
}
