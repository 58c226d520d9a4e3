using System.Net.Sockets;
using WelmeBex.Core.Logging;


namespace WelmeBex.OBD2.Communications.Drivers.WiFi
{
    /// <summary>
    /// Helper class to pertaining to IxtaVel WiFi.
    /// </summary>
    public static class IxtaVelWiFiHelper
    {
        /// <summary>
        /// Stores the cancellation token source. Set to non-null only when a scan is being performed.
        /// </summary>
        private static volatile CancellationTokenSource cancellationTokenSource = null;
    }

    /// <summary>
    /// Result of attempting to identify whether an OBD adapter is found on the network based on a given IP address.
    /// </summary>
    public class IxtaVelWiFiIdentifyResult
    {
        /// <summary>
        /// Defaults to the common adapter port; set internally only when identification finds a
        /// different one.
        /// </summary>
        private int port = 35000;
        private string deviceId;

        public int Port
        {
            get => port;
            internal set => port = value;
        }

        /// <summary>
        /// Write-only from outside the assembly's callers; the value is recorded during
        /// identification.
        /// </summary>
        internal string DeviceId
        {
            set => deviceId = value;
        }
    }
}
