/*
 * A Wi-Fi transport built on CommunicationDriver. It overrides the base's open, close,
 * input-clearing, timeout, initialization and disposal members, and keeps a TcpClient, the
 * WifiSettings, and receive and send timeouts as per-instance state.
 */
using WelmeBex.OBD2.Logging;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2
{
    class WifiDriver : CommunicationDriver
    {
        private const int IdentifyReadTimeout = 4000;
        private const int IdentifyWriteTimeout = 4000;

        private TcpClient tcpClient;
        private WifiSettings wifiSettings;
        /// <summary>
        /// Receive and send timeouts are held per instance, alongside the read-only ReadTimeout and
        /// WriteTimeout overrides.
        /// </summary>
        private int receiveTimeout;
        private int sendTimeout;

        internal override bool IsOpen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        internal override int ReadTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        internal override int WriteTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void OpenCommunications()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ClearInputBuffer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
        }

        /// <summary>
        /// Static and given the client as an argument, so it acts on whichever TcpClient is passed
        /// rather than on the tcpClient field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DisposeTcpClient(TcpClient client)
        {
        }

        /// <summary>
        /// Takes the base ConnectionSettings type, from which WifiSettings derives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void InitializeCommunicator(ConnectionSettings connectionSettings)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void CloseCommunications()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetTimeouts(int readTimeout, int writeTimeout)
        {
        }
    }
}
