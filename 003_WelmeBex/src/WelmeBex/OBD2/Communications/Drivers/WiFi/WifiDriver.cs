/*
 * Connects to an OBD adapter over TCP and hands the communication layer one NetworkStream for both
 * input and output. InitializeCommunicator has to run before OpenCommunicationsCoreAsync, which
 * reads the host and port from the stored settings. The receive and send timeouts live in fields,
 * so values set before connecting reach the TcpClient when it is made, and values set later are
 * applied to it at once. CloseCommunications closes and drops the client, and the stream methods
 * need a new open after that.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Logging;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Communications.Drivers.WiFi
{
    /// <summary>
    /// The wifi driver, interfacing with OBD adapters over wifi networks.
    /// Multiple adapters commonly use port 35000, the default port, as established by the <see cref="WifiSettings"/> class.
    /// </summary>
    internal class WifiDriver : CommunicationDriver
    {
        private static readonly int IdentifyReadTimeout;

        private static readonly int IdentifyWriteTimeout;

        private TcpClient tcpClient;
        private WifiSettings wifiSettings;
        /// <summary>
        /// Also limits how long a connect may take; 5000 ms until SetTimeouts changes it.
        /// </summary>
        private int receiveTimeout = 5000;
        private int sendTimeout = 5000;

        internal WifiDriver(MessageLog messageLog) : base(messageLog)
        {
        }

        private bool IsConnected => tcpClient != null && tcpClient.Connected;

        #region Communication driver overrides

        /// <summary>
        /// Determines if the driver is currently open.
        /// </summary>
        internal override bool IsOpen => IsConnected;

        internal override int ReadTimeout => receiveTimeout;

        internal override int WriteTimeout => sendTimeout;

        internal override void InitializeCommunicator(ConnectionSettings settings)
        {
            wifiSettings = (WifiSettings)settings;
        }

        /// <summary>
        /// Connects to the host and port of the settings. A connect that outlasts the read
        /// timeout fails as a timeout; a refused or unreachable address fails as no connection.
        /// </summary>
        protected override async Task OpenCommunicationsCoreAsync(CancellationToken cancellationToken)
        {
            // A missing settings object or a blank host fails before any socket is made.
            if (string.IsNullOrWhiteSpace(wifiSettings?.Host))
                throw new ConnectionFailureException(InterfaceCommunicationType.Wifi, ConnectionFailureReason.WiFiUnableToEstablishAConnection, ErrorConnectingResolution);

            messageLog?.WriteLine($"Connecting to {wifiSettings.GetConnectionName()}");
            // NoDelay sends short commands at once instead of holding them back to batch them.
            tcpClient = new TcpClient { NoDelay = true, ReceiveTimeout = receiveTimeout, SendTimeout = sendTimeout };

            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            // The linked source ends the connect when the receive timeout passes or when the
            // caller cancels, whichever comes first.
            timeout.CancelAfter(receiveTimeout);
            try
            {
                await tcpClient.ConnectAsync(wifiSettings.Host, wifiSettings.Port, timeout.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException ex) when (!cancellationToken.IsCancellationRequested)
            {
                // Reached only when the caller did not cancel, so the internal timeout ended the
                // connect; a caller's cancellation passes up unchanged.
                CloseCommunications();
                throw new ConnectionFailureException(InterfaceCommunicationType.Wifi, ConnectionFailureReason.WiFiTimeoutConnectingToDevice, ErrorConnectingResolution, ex);
            }
            catch (SocketException ex)
            {
                // A refused or unreachable address; the client is closed first so the driver is
                // left closed.
                CloseCommunications();
                throw new ConnectionFailureException(InterfaceCommunicationType.Wifi, ConnectionFailureReason.WiFiUnableToEstablishAConnection, ErrorConnectingResolution, ex);
            }
        }

        internal override Stream GetBaseInputStream() => tcpClient.GetStream();

        internal override Stream GetBaseOutputStream() => tcpClient.GetStream();

        internal override void ClearInputBuffer()
        {
            var stream = tcpClient.GetStream();
            var discard = new byte[256];
            // Discards only what has already arrived, 256 bytes at a time, and never waits for
            // more.
            while (stream.DataAvailable)
                stream.Read(discard, 0, discard.Length);
        }

        /// <summary>
        /// Expects the NetworkStream from GetBaseInputStream; another stream type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        internal override bool IsDataAvailable(Stream stream) => ((NetworkStream)stream).DataAvailable;

        internal override void SetTimeouts(int read, int write)
        {
            receiveTimeout = read;
            sendTimeout = write;
            if (tcpClient != null)
            {
                tcpClient.ReceiveTimeout = read;
                tcpClient.SendTimeout = write;
            }
        }

        internal override void CloseCommunications()
        {
            // Nulling the client makes IsOpen false and lets the next open build a new client.
            tcpClient?.Close();
            tcpClient = null;
        }

        public override void Dispose()
        {
            CloseCommunications();
        }

        #endregion Communication driver overrides

        internal static string ErrorConnectingResolution => OBD2Localization.PleaseVerifyThatTheSpecifiedDeviceIsAvailableOnTheExpectedPort;
    }
}
