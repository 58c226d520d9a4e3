using System;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;

namespace WelmeBex.OBD2
{
    public partial class ScanTool
    {
        private readonly MessageLog messageLog;
        private DeviceInformation deviceInformation;
        private EcuId activeECU;
        private IVinResolver vinResolver;

        internal CommandBlacklist CommandBlackList => commandBlackList;

        private int consecutiveTimeoutCount;
        private static readonly int MaxConsecutiveTimeouts;

        private int reinitializationCount;

        private readonly CommandBlacklist commandBlackList;

        private Communicator communicator;

        public ScanTool() : this(null)
        {
        }

        public ScanTool(IMessageLogService messageLogService)
        {
            messageLog = new MessageLog(messageLogService);
            connection = new ScanToolConnection(this);
            status = new ScanToolStatus(this);
            settings = new ScanToolSettings(this);
            units = new ScanToolUnits(this);
            pids = new ScanToolPIDs(this);
            pidCalibration = new ScanToolPIDCalibration(this);
            troubleCodes = new ScanToolTroubleCodes(this);
            service09 = new ScanToolService09(this);
            _freezeFrame = new ScanToolFreezeFrame(this);
            _service05 = new ScanToolService05(this);
            _service06 = new ScanToolService06(this);
        }

        /// <summary>
        /// Runs the action; an adapter or vehicle error is logged instead of thrown, and when asked
        /// it counts toward the consecutive timeouts.
        /// </summary>
        internal void ExecuteAndCatchException(Action action, bool shouldCheckForPossibleError = true)
        {
            try
            {
                action();
                consecutiveTimeoutCount = 0;
            }
            catch (Exception ex) when (ex is WelmeBexException || ex is System.IO.IOException || ex is TimeoutException)
            {
                messageLog.WriteLine(ex.Message);
                if (shouldCheckForPossibleError)
                    consecutiveTimeoutCount++;
            }
        }

        /// <summary>
        /// This wraps a value-returning call in the void overload, and if an exception is caught
        /// the result stays default(T), for example null, 0 or false.
        /// </summary>
        internal T ExecuteAndCatchException<T>(Func<T> action, bool shouldCheckForPossibleError = true)
        {
            T result = default;

            ExecuteAndCatchException(delegate
            {
                result = action();
            }, shouldCheckForPossibleError);

            return result;
        }

        internal Communicator Communicator { get => communicator; set => communicator = value; }

        private DateTime LastCommunicationTime => communicator?.LastVehicleCommunicationTime ?? default;

        public bool IsConnected => Status.IsConnected;

        /// <summary>
        /// Raised as a connection attempt starts, and when a connection is made or ended.
        /// </summary>
        public event EventHandler<BeforeConnectingEventArgs> BeforeConnecting;

        public event EventHandler<ConnectionStateEventArgs> AfterConnectionChanged;

        /// <summary>
        /// Raised with a message for the user, and when several ECUs answer and the user is to
        /// choose one (ActiveECU takes the choice).
        /// </summary>
#pragma warning disable CS0067 // raised by no adapter here
        public event EventHandler<UserMessageEventArgs> DisplayUserMessage;

        public event EventHandler<SelectedECUEventArgs> SelectECU;
#pragma warning restore CS0067

        /// <summary>
        /// Whether the adapter is left in low-power mode, the app in the background: no requests
        /// are sent until it is taken out again.
        /// </summary>
        public bool InLowPowerMode { get; private set; }

        public Task SetLowPowerModeAsync(bool enabled)
        {
            InLowPowerMode = enabled;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stops the CAN traffic the adapter itself sends while idle; the ELM adapters send none.
        /// </summary>
        public Task StopIdleHWCANTrafficAsync() => Task.CompletedTask;

        internal void OnBeforeConnecting(InterfaceCommunicationType interfaceCommunicationType) => BeforeConnecting?.Invoke(this, new BeforeConnectingEventArgs(interfaceCommunicationType));

        internal void OnAfterConnectionChanged(bool connected, bool isUserDisconnecting) => AfterConnectionChanged?.Invoke(this, new ConnectionStateEventArgs(connected, isUserDisconnecting));

        /// <summary>
        /// Names that the app's parts use for IsConnected, for a connection made or being made,
        /// and for the message log.
        /// </summary>
        public bool IsOpen => IsConnected;

        public bool HasActiveConnection => IsConnected;

        public bool Engaged => Status.IsConnectedOrConnecting;

        /// <summary>
        /// Whether the engine runs, where the adapter reports it; unknown (null) here, as no
        /// adapter here answers the parameter commands (ScanToolStatus.IsEngineRunning).
        /// </summary>
        public bool? IsEngineRunning => null;

        /// <summary>
        /// The emulated adapter is the simulation.
        /// </summary>
        public bool IsSimulationModeEnabled => Settings.InterfaceCommunicationType == InterfaceCommunicationType.DemoMode;

        public MessageLog Logger => messageLog;

        public Task Cancel()
        {
            Connection.CancelConnect();
            return Task.CompletedTask;
        }

        public void Disconnect() => Connection.Disconnect();

        /// <summary>
        /// Sends a message on the generic OBD-II channel to the active ECU (all ECUs when none is
        /// chosen) and returns the vehicle's reply.
        /// </summary>
        internal VehicleResponse ReadVehicleData(Messages.VehicleMessage message)
        {
            var channel = Connection.ConnectionInformation?.GenericOBD2Channel;
            if (communicator == null || channel == null || !communicator.IsConnected)
                throw new InvalidOperationException("Connect before reading from the vehicle.");

            lock (communicator.CommLock)
                return communicator.ReadData(channel, message, activeECU);
        }

        /// <summary>
        /// The header that requests go out with on the generic OBD-II channel; null before a
        /// connection.
        /// </summary>
        internal OBDHeader CurrentECUAddressHeader => Connection.ConnectionInformation?.GenericOBD2Channel?.Header;

        /// <summary>
        /// Sets the header that the adapter sends with on the generic OBD-II channel.
        /// </summary>
        internal void ResetCANHeader(OBDHeader header)
        {
            var channel = Connection.ConnectionInformation?.GenericOBD2Channel;
            if (communicator == null || channel == null)
                return;

            lock (communicator.CommLock)
            {
                if (communicator is ModalHeaderCommunicator modalHeaderCommunicator)
                    modalHeaderCommunicator.SetHeader(channel, header);
                else
                    channel.SetHeader(header);
            }
        }

        /// <summary>
        /// The files are loaded with this ScanTool's trouble code descriptions and unit system.
        /// </summary>
        public FileLoaderContext GetFileLoaderContext() => new FileLoaderContext(new DtcDescriptionProvider(ConigurationProvider, messageLog.MessageLogService), UnitSystem);

        /// <summary>
        /// This throws if it is read before ConnectionInformation has been set, because that value
        /// is not checked for null.
        /// </summary>
        public string AdapterName => Connection.ConnectionInformation.AdapterName;

        internal LicensedFeatures AuthorizedFeatures { get; private set; }

        private LicensedFeatures authorizedFeatures;

        private readonly ScanToolConnection connection;
        private readonly ScanToolStatus status;
        private readonly ScanToolSettings settings;

        public ScanToolConnection Connection => connection;
        public ScanToolStatus Status => status;
        public ScanToolSettings Settings => settings;
        private readonly ScanToolUnits units;
        private readonly ScanToolPIDs pids;
        public ScanToolUnits Units => units;
        public ScanToolPIDs PIDs => pids;
        private readonly ScanToolPIDCalibration pidCalibration;
        public ScanToolPIDCalibration PIDCalibration => pidCalibration;

        /// <summary>
        /// The units under the names that the app's parts use.
        /// </summary>
        public IUnitSystemProvider UnitSystemProvider => units;

        public UnitSystem UnitSystem => units.UnitSystem;

        /// <summary>
        /// The property name is spelt differently from the field it returns, and callers use the
        /// property name as written.
        /// </summary>
        internal IScanToolConfigurationProvider ConigurationProvider => configurationProvider;

        private readonly IScanToolConfigurationProvider configurationProvider;

        private bool AutomaticallyDisableUnsupportedRequests => automaticallyDisableUnsupportedRequests;

        private bool automaticallyDisableUnsupportedRequests;


        public EcuId ActiveEcu
        {
            get { return activeECU; }
            internal set { activeECU = value; }
        }

        [UsedImplicitly]
        public MessageLog MessageLog => messageLog;

        [UsedImplicitly]
        public DateTime LastVehicleCommunicationTime => LastCommunicationTime;

        private class NegativeResponseRetryConditions
        {
            private readonly int numberOfRetries;
            private readonly int waitTimeBetweenRetriesMsec;

            /// <summary>
            /// A retry count of zero turns retries off completely.
            /// </summary>
            internal bool ShouldRetry => NumberOfRetries != 0;

            internal int NumberOfRetries => numberOfRetries;

            internal int WaitTimeBetweenRetriesMsec => waitTimeBetweenRetriesMsec;
        }
    }
}
