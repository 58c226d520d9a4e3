using System;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;

namespace WelmeBex.OBD2
{
    public partial class ScanTool : IFileLoaderContextProvider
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

        internal Communicator Communicator => communicator;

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
        private readonly ScanToolUnits units;
        private readonly ScanToolPIDs pids;
        private readonly ScanToolTroubleCodes troubleCodes;
        private readonly ScanToolService09 service09;
        private readonly ScanToolPIDCalibration pidCalibration;

        public ScanToolConnection Connection => connection;
        public ScanToolStatus Status => status;
        public ScanToolSettings Settings => settings;
        public ScanToolUnits Units => units;
        public ScanToolPIDs PIDs => pids;
        public ScanToolTroubleCodes TroubleCodes => troubleCodes;
        public ScanToolService09 Service09 => service09;
        public ScanToolPIDCalibration PIDCalibration => pidCalibration;

        /// <summary>
        /// The property name is spelt differently from the field it returns, and callers use the
        /// property name as written.
        /// </summary>
        internal IScanToolConfigurationProvider ConigurationProvider => configurationProvider;

        private readonly IScanToolConfigurationProvider configurationProvider;

        private bool AutomaticallyDisableUnsupportedRequests => automaticallyDisableUnsupportedRequests;

        private bool automaticallyDisableUnsupportedRequests;

        private readonly OBDHeaderCache headerCache;

        /// <summary>
        /// This follows a shared constant rather than any per-connection setting.
        /// </summary>
        internal bool DisableMode09 => SAEConstants.DisableMode09;

        public EcuId ActiveEcu
        {
            get { return activeECU; }
            internal set { activeECU = value; }
        }

        /// <summary>
        /// This reads and writes the flag through ITCDiagnostics, keyed on this ScanTool, instead
        /// of storing it in a field here.
        /// </summary>
        internal bool IsCompressionEngine
        {
            get { return ITCDiagnostics.IsCompressionIgnition(this); }
            set { ITCDiagnostics.IsCompressionIgnition(this, value); }
        }

        /// <summary>
        /// These feature objects start as null, so their public properties return null until they
        /// are assigned.
        /// </summary>
        private ScanToolFreezeFrame _freezeFrame = null;

        private ScanToolPowerSave _powerSave = null;

        private ScanToolService05 _service05 = null;

        private ScanToolService06 _service06 = null;

        private ScanToolService08 _service08 = null;

        [UsedImplicitly]
        public MessageLog MessageLog => messageLog;

        [UsedImplicitly]
        public DateTime LastVehicleCommunicationTime => LastCommunicationTime;

        public ScanToolFreezeFrame FreezeFrame => _freezeFrame;

        public ScanToolPowerSave PowerSave => _powerSave;

        public ScanToolService05 Service05 => _service05;

        public ScanToolService06 Service06 => _service06;

        public ScanToolService08 Service08 => _service08;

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
