using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Communications.Adapters
{
    /// <summary>
    /// Base for an adapter link. It tracks interface and ECU connection state and defines the
    /// operations each adapter type must provide.
    /// </summary>
    internal abstract class Communicator : IDisposable
    {
        /// <summary>
        /// Read timeout after connecting, in milliseconds.
        /// </summary>
        internal static readonly int DefaultPostConnectReadTimeout = 1000;

        #region fields
        /// <summary>
        /// Exposed through CommLock so callers can group several reads and writes into one
        /// exclusive exchange with the adapter.
        /// </summary>
        protected readonly object syncLock = new object();

        protected readonly MessageLog messageLog;

        /// <summary>
        /// Error flags from the last connect attempt.
        /// </summary>
        private bool noResponseError;
        private bool unableToConnectError;
        private CommunicationSettings communicationSettings = new();
        private int postConnectReadTimeout = DefaultPostConnectReadTimeout;
        protected bool isConnecting;
        private bool interfaceConnected;
        private bool ecuConnected;
        private bool isUserDisconnecting;
        private DateTime lastVehicleCommunicationTime;
        private ChannelController channelController;
        #endregion fields

        protected Communicator(MessageLog messageLog, ChannelController channelController)
        {
            this.messageLog = messageLog;
            this.channelController = channelController;
        }

        protected abstract VehicleResponseProcessor VehicleResponseProcessor { get; }

        internal object CommLock { get => syncLock; }

        internal abstract int AdapterErrorCount { get; }

        internal abstract int ReadTimeout { get; }

        internal abstract int WriteTimeout { get; }

        /// <summary>
        /// When communicating with some ECUs that revert to their
        /// previous communication state, we need the response of an
        /// echo command. Commands like 0100 on 2008 GM ECMs.
        /// </summary>
        internal bool SendExpectedNumberOfResponses { get; set; }

        internal bool PayloadIsMissingCRC { get; set; }

        internal abstract bool IsJ1850Supported { get; }

        internal abstract bool IsMSCANSupported { get; }

        internal abstract bool AreOneByteHeadersSupported { get; }
        
        internal CommunicationSettings CommunicationSettings { get; set; }
        
        internal virtual int PostConnectReadTimeout { get => postConnectReadTimeout; set => postConnectReadTimeout = value; }
        
        internal bool IsInterfaceConnected { get => interfaceConnected; set => interfaceConnected = value; }
        
        internal bool IsECUConnected { get => ecuConnected; set => ecuConnected = value; }
        
        /// <summary>
        /// Connected only when both the adapter and the ECU are reachable. An adapter with no
        /// vehicle response counts as not connected.
        /// </summary>
        internal bool IsConnected { get { return interfaceConnected && ecuConnected; } }
        
        /// <summary>
        /// Set during a disconnect the user asked for, so it can be told apart from a lost link.
        /// </summary>
        internal bool IsUserDisconnecting { get => isUserDisconnecting; set => isUserDisconnecting = value; }
        
        /// <summary>
        /// When the vehicle last answered. Used to space requests by the minimum communication
        /// time.
        /// </summary>
        internal DateTime LastVehicleCommunicationTime { get => lastVehicleCommunicationTime; set => lastVehicleCommunicationTime = value; }
        /// <summary>
        /// The channel that the connection to the vehicle was made on; it asks this communicator
        /// when a state is read from the vehicle through it.
        /// </summary>
        internal Channel Channel
        {
            get => channel;
            set
            {
                channel = value;
                if (value != null)
                    value.Communicator = this;
            }
        }

        private Channel channel;

        protected ChannelController ChannelController { get => channelController; private set => channelController = value; }

        #region methods
        internal abstract VehicleResponse ReadData(Channel channel, VehicleMessage message, EcuId tool);

        /// <summary>
        /// Makes a best effort to confirm connection status. 
        /// Useful when a connected device can't be reached or if the connected device has become disconnected because of something external
        /// </summary>
        /// <returns><c>true</c>, if OBD2 device connection was verified, <c>false</c> otherwise.</returns>
        internal abstract bool VerifyInterfaceConnection();

        internal abstract DeviceInformation ReadDeviceInformation();
        #endregion

        internal abstract string AdapterName { get; }
        internal abstract Task ConnectAsync(InterfaceCommunicationType interfaceCommunicationType, Drivers.ConnectionSettings connectionSettings, CommunicationSettings communicationSettings);
        /// <summary>
        /// The flag passes on whether the user asked for the disconnect.
        /// </summary>
        protected abstract void DisconnectCore(bool isUserDisconnecting);
        internal abstract void CancelConnect();

        /// <summary>
        /// Ends the link to the adapter and the vehicle.
        /// </summary>
        internal void Disconnect(bool isUserDisconnecting)
        {
            IsUserDisconnecting = isUserDisconnecting;
            DisconnectCore(isUserDisconnecting);
            IsECUConnected = false;
            IsInterfaceConnected = false;
        }

        internal abstract Channel OpenChannel(ChannelConfiguration channelConfiguration);
        internal abstract void CloseChannel(Channel channel);
        internal abstract VehicleConnectionResult TryConnectingToVehicle(Channel channel);
        internal abstract void ReinitializeConnection(Channel channel, bool lastConnectionFailed);
        internal abstract bool IsFeatureSupported(AdapterFeature feature);
        internal abstract void SetTimeouts(int readTimeout, int writeTimeout);

        public abstract void Dispose();
    }
}
