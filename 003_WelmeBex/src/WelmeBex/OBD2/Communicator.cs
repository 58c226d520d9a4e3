using System;
using System.Linq;
using System.Runtime.CompilerServices;

using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Responses;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents what is responsible for communicating with the vehicle
    /// </summary>
    abstract class Communicator : IDisposable
    {
        /// <summary>
        /// Default timeout in Milliseconds to use when we are done initializing connection to vehicle
        /// </summary>
        internal static readonly int DefaultPostConnectReadTimeout;

        /// <summary>
        /// The syncLock
        /// </summary>
        protected object syncLock;

        /// <summary>
        /// The messageLog field.
        /// </summary>
        protected MessageLog messageLog;
        /// <summary>
        /// Backs the write-only SendExpectedNumberOfResponses; when true, a missing ECU reply ends
        /// in a timeout.
        /// </summary>
        private bool sendExpectedNumberOfResponses;
        /// <summary>
        /// Backs PayloadIsMissingCRC, which changes how the next payload is parsed.
        /// </summary>
        private bool payloadIsMissingCRC;
        /// <summary>
        /// Backs the write-only CommunicationSettings property.
        /// </summary>
        private CommunicationSettings communicationSettings;
        /// <summary>
        /// Read timeout applied only after the connection is finished, in place of the one used
        /// while connecting.
        /// </summary>
        private int postConnectReadTimeout;

        /// <summary>
        /// Indicates whether a connection is in progress.
        /// </summary>
        protected bool isConnecting;

        /// <summary>
        /// Adapter link state; IsConnected also needs the ECU link, so both must be true.
        /// </summary>
        private bool interfaceConnected;
        /// <summary>
        /// ECU link state, set apart from the adapter state.
        /// </summary>
        private bool ecuConnected;
        /// <summary>
        /// Tells a user-requested disconnect apart from a lost link.
        /// </summary>
        private bool userDisconnecting;
        /// <summary>
        /// Backs the write-only HardwareDevice property.
        /// </summary>
        private HardwareDevice hardwareDevice;
        /// <summary>
        /// Time of the last vehicle exchange, set from outside through the property below.
        /// </summary>
        private DateTime lastVehicleCommunicationTime;
        /// <summary>
        /// Lower bound in milliseconds on the spacing of vehicle messages.
        /// </summary>
        private int _minVehicleCommunicationRateMsec;

        /// <summary>
        /// Errors seen from the adapter, kept by each concrete communicator.
        /// </summary>
        internal abstract int AdapterErrorCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Current read timeout in milliseconds, kept by each concrete communicator.
        /// </summary>
        internal abstract int ReadTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Current write timeout in milliseconds, kept by each concrete communicator.
        /// </summary>
        internal abstract int WriteTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Nullable result: null when no protocol is known.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract CommunicationProtocol? ReadObdProtocol();

        /// <summary>
        /// Fixes the protocol the adapter uses for later vehicle messages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void SetObdProtocol(CommunicationProtocol obdProtocol);

        /// <summary>
        /// The ECU filter limits which units' replies are kept in the response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract Responses.VehicleResponse ReadData(VehicleMessage message, EcuId ecuFilter);

        /// <summary>
        /// Allows the next connection to skip the protocol start-up sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void EnableBypassInitializationSequence();

        /// <summary>
        /// Header used for the messages sent after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void SetHeader(OBDHeader header);

        /// <summary>
        /// Checks only the adapter link, not the ECU link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract bool VerifyInterfaceConnection();

        /// <summary>
        /// Reads identifying data from the adapter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract DeviceInformation ReadDeviceInformation();

        /// <summary>
        /// Name of the connected adapter as the concrete class reports it.
        /// </summary>
        internal abstract string AdapterName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Last step of a connect; called once the ECU link is up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void FinalizeConnectionToVehicle();

        /// <summary>
        /// Opens the adapter link with the given transport and settings; the ECU link comes later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void Connect(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings, CommunicationSettings communicationSettings);

        /// <summary>
        /// Stops a connect that is still in progress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void CancelConnect();

        /// <summary>
        /// The out flags report whether the protocol could still apply and whether it is now known,
        /// even when the call fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract bool TryConnectingToVehicle(CommunicationProtocol protocol, out bool isPossibleProtocol, out bool obdProtocolIsKnown);


        /// <summary>
        /// Tries only the protocol already active, without searching the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract bool TryConnectingToVehicleOnActiveProtocol(out bool isPossibleProtocol);

        /// <summary>
        /// Partial by default; pass true for a full reinitialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void ReinitializeConnection(bool fullReinitialization = false);

        /// <summary>
        /// Lets callers check an adapter feature before relying on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract bool IsFeatureSupported(AdapterFeature feature);

        /// <summary>
        /// Sends raw data and returns the reply, retrying when a send fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract string SendDataWithRetry(string data);

        /// <summary>
        /// Both values are in milliseconds and replace the current ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal abstract void SetTimeouts(int readTimeout, int writeTimeout);

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Communicator"/> class.
        /// </summary>
        /// <param name="messageLog">An instance of the <see cref= "MessageLog"/></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Communicator(MessageLog messageLog)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// If true, all ecus must respond: timeout if they do not.
        /// Write-Only
        /// </summary>
        internal bool SendExpectedNumberOfResponses
        {
            // Write-only; the value is kept in sendExpectedNumberOfResponses.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Flag to indicate that the previous messages payload is missing CRC (J1850 protocols) and parsing must handle it that way
        /// Write-Only
        /// </summary>
        internal bool PayloadIsMissingCRC
        {
            // Applies to the payload of the previous message, so set it before that reply is
            // parsed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Sets the communication settings.
        /// </summary>
        internal CommunicationSettings CommunicationSettings
        {
            // Write-only; stored for use by later connection steps.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Sets the read timeout to use once the connection is established.
        /// </summary>
        internal virtual int PostConnectReadTimeout
        {
            // Virtual so derived communicators can apply the value at once.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Gets a value indicating whether the scan tool is connecting.
        /// </summary>
        internal bool IsConnecting
        {
            // Reads the protected isConnecting flag set during a connect.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isConnecting; }
        }

        /// <summary>
        /// Sets a value indicating whether the interface device is connected.
        /// </summary>
        internal bool IsInterfaceConnected
        {
            // Write-only; IsConnected combines this with the ECU flag.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                interfaceConnected = value;
            }
        }

        /// <summary>
        /// Sets a value indicating whether the ECU is connected.
        /// </summary>
        internal bool IsECUConnected
        {
            // Write-only; IsConnected combines this with the interface flag.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ecuConnected = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the scan tool is completely connected, both to the device and to the ECU.
        /// </summary>
        internal bool IsConnected
        {
            // True only when both the interface and the ECU are connected.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return interfaceConnected && ecuConnected; }
        }

        /// <summary>
        /// Sets a value indicating whether this is a result of the user making a request to disconnect.
        /// </summary>
        internal bool IsUserDisconnecting
        {
            // Write-only; tells a user disconnect apart from a lost link.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Sets a value representing a data transfer device capable of interacting with an automotive electronic control unit.
        /// </summary>
        internal HardwareDevice HardwareDevice
        {
            // Write-only; the device is only read back inside this class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Gets a value indicating whether the communications hardware is connected to IxtaVel.
        /// </summary>
        internal bool IsConnectedToIxtaVelDevice
        {
            // Reports the device type, not the link state.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Write-only; records when the vehicle was last reached.
        /// </summary>
        internal DateTime LastVehicleCommunicationTime
        {
            // Set after each exchange so message pacing can be measured from it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Minimum gap in milliseconds between vehicle messages.
        /// </summary>
        internal int MinVehicleCommunicationRateMsec
        {
            // Write-only; stored in _minVehicleCommunicationRateMsec.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Virtual with an empty body; derived classes that use CAN supply the behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetCANFlowControlMessage(CANFlowControlMessage flowControlMessage)
        {
        }

        /// <summary>
        /// Virtual with an empty body; only ISO communicators act on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetISOBaudRate(ISOBaudRate baudRate)
        {
        }

        /// <summary>
        /// Virtual with an empty body; sets the message used to keep an ISO link awake.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetISOWakeupMessage(VehicleMessage message)
        {
        }

        /// <summary>
        /// Virtual with an empty body; sets the ISO start address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetISOInitializationAddress(byte address)
        {
        }

        /// <summary>
        /// Low and high times are in milliseconds; activateImmediately chooses whether the times
        /// take effect at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetKWPFastInitTime(int lowTimeMsec, int highTimeMsec, bool activateImmediately)
        {
        }

        /// <summary>
        /// Rate in bits per second; virtual with an empty body here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetCANBaudRate(int baudrateBps)
        {
        }

        /// <summary>
        /// Virtual with an empty body; sets the address this tool sends from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetToolAddress(byte address)
        {
        }

        /// <summary>
        /// By default resets the tool and treats the call as not asked for by the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Disconnect(bool resetScantool = true, bool isUserDisconnecting = false)
        {
        }

        /// <summary>
        /// Acquire the lock so that this thread does not clobber another thread while interacting with the device.
        /// Must be called before calling any communication interface methods. This method will block until the lock can be acquired.
        /// Must call Unlock when done to release the lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AcquireLock()
        {
        }

        /// <summary>
        /// Release the thread from the synchronization lock, so that other threads can access the device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReleaseLock()
        {
        }

        /// <summary>
        /// Virtual with an empty body; derived classes bring the adapter back in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ResynchronizeCommunications()
        {
        }

        /// <summary>
        /// Virtual with an empty body; derived classes close the active protocol.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CloseProtocol()
        {
        }

        /// <summary>
        /// Wait time in milliseconds; virtual with an empty body here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetScanToolWaitTime(int milliseconds)
        {
        }

        /// <summary>
        /// Virtual with an empty body; derived classes write debug data when no link is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void PrintNoConnectionDebugInformation()
        {
        }

        /// <summary>
        /// Occurs when the connection status of the scan tool changes.
        /// </summary>
        public event EventHandler<ConnectionStatusDetailsEventArgs> ConnectionStatusChanged;
        #endregion

        #region Event Handlers

        /// <summary>
        /// Raises the <see cref="E:ConnectionStatusChanged">ConnectionStatusChanged</see> event.
        /// </summary>
        /// <param name="e">The <see cref="ConnectionStatusDetailsEventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnConnectionStatusChanged(ConnectionStatusDetailsEventArgs e)
        {
        }

        /// <summary>
        /// Raises the <see cref="E:ConnectionStatusChanged">ConnectionStatusChanged</see> event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnConnectionStatusChanged()
        {
        }
        #endregion

        /// <summary>
        /// Disposes the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract void Dispose();
    }
}
