/*
 * Holds the scan tool's connection settings as plain values that other parts read and write.
 * Protocol follows the current connection, and ConnectAsync sets InterfaceCommunicationType.
 */
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2
{
    public class ScanToolSettings : ScanToolBase
    {
        internal ScanToolSettings(ScanTool scanTool) : base(scanTool)
        {
        }

        private OBD2.Communications.InterfaceCommunicationType interfaceCommunicationType;
        private bool attemptReadingUnsupportedPids;
        private bool sendExpectedNumberOfResponses;
        private EcuResponseWaitTime ecuResponseWaitTime;
        private bool supportsEnhancedDiagnostics;
        private bool disableJ1850SafeMode;

        /// <summary>
        /// The protocol of the connection's generic OBD-II channel; Automatic before a connection.
        /// </summary>
        public CommunicationProtocol Protocol => ScanTool.Connection.ConnectionInformation?.GenericOBD2Protocol ?? CommunicationProtocol.Automatic;

        /// <summary>
        /// Set by ConnectAsync before it creates the communicator; ScanTool.IsSimulationModeEnabled
        /// compares it with DemoMode.
        /// </summary>
        public InterfaceCommunicationType InterfaceCommunicationType
        {
            get { return interfaceCommunicationType; }
            set { interfaceCommunicationType = value; }
        }

        public bool AttemptReadingUnsupportedPids
        {
            get { return attemptReadingUnsupportedPids; }
            set { attemptReadingUnsupportedPids = value; }
        }

        public bool SendExpectedNumberOfResponses
        {
            get { return sendExpectedNumberOfResponses; }
            // The setter is internal, so only the library changes this value.
            internal set { sendExpectedNumberOfResponses = value; }
        }

        public bool DisableJ1850SafeMode
        {
            get { return disableJ1850SafeMode; }
            set { disableJ1850SafeMode = value;}
        }

        public bool DoesConnectedInterfaceSupportEnhancedDiagnostics => supportsEnhancedDiagnostics;

        /// <summary>
        /// Internal, so it can be set only from within the library.
        /// </summary>
        internal EcuResponseWaitTime EcuResponseWaitTime
        {
            get { return ecuResponseWaitTime; }
            set { ecuResponseWaitTime = value; }
        }

        /// <summary>
        /// An auto-property, so it is false until a caller sets it.
        /// </summary>
        public bool CombineSaePidRequests {get; set;}
    }
}
