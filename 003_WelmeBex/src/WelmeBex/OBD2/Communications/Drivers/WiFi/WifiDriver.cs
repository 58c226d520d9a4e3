using System.Net.Sockets;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.OBDII;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Communications.Drivers.WiFi
{
    /// <summary>
    /// The wifi driver, interfacing with OBD adapters over wifi networks.
    /// Multiple adapters commonly use port 35000, the default port, as established by the <see cref="WifiSettings"/> class.
    /// </summary>
    internal class WifiDriver : CommunicationDriver
    {
        /// <summary>
        /// Separate from the connection timeouts so probing addresses can fail faster than a live
        /// session.
        /// </summary>
        private static readonly int IdentifyReadTimeout;

        private static readonly int IdentifyWriteTimeout;

        private TcpClient tcpClient;
        private WifiSettings wifiSettings;
        /// <summary>
        /// Five seconds in milliseconds, used until settings change it.
        /// </summary>
        private int receiveTimeout = 5000;
        private int sendTimeout = 5000;

        #region Communication driver overrides

        /// <summary>
        /// Determines if the driver is currently open.
        /// </summary>
        internal override bool IsOpen => IsConnected;

        internal override int ReadTimeout => receiveTimeout;

        internal override int WriteTimeout => sendTimeout;

        #endregion Communication driver overrides

        /// <summary>
        /// Message shown to the user when the connection attempt fails.
        /// </summary>
        internal static string ErrorConnectingResolution => OBD2Localization.PleaseVerifyThatTheSpecifiedDeviceIsAvailableOnTheExpectedPort;
    }
}
