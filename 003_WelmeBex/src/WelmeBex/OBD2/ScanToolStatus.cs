using System;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2
{
    //Provides properties that provide the status of a particular ScanTool and its vehicle connection
    public partial class ScanToolStatus : ScanToolBase
    {
        private int connectionId;
        private bool isConnecting;
        private bool connectInitComplete;

        public int ConnectionId
        {
            get { return connectionId; }
            internal set { connectionId = value; }
        }

        /// <summary>
        /// This is true only when an ELM interface was detected and its channel reports a J1850
        /// protocol.
        /// </summary>
        public bool IsConnectedToJ1850Protocol => ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.ELMDetected &&
                                                  ELMDiagnostics.IsJ1850Protocol(ScanTool.Communicator.Channel);

        public ApplicationProtocol ApplicationProtocol
        {
            get
            {
                // This maps the detected interface type to a protocol, for example STN2120 or VPW1
                // maps to J1850VPW, and any type not listed maps to Unknown.
                if (ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.STN2120 ||
                    ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.VPW1)
                {
                    return ApplicationProtocol.J1850VPW;
                }
                else if (ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.PWM1)
                {
                    return ApplicationProtocol.J1850PWM;
                }
                else if (ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.ISO1)
                {
                    return ApplicationProtocol.ISO9141;
                }
                else if (ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.KWP1 ||
                         ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.SLOW ||
                         ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.FAST)
                {
                    return ApplicationProtocol.ISO14230KWP;
                }
                else if (ScanTool.Settings.InterfaceCommunicationType == InterfaceCommunicationType.STN1110)
                {
                    return ApplicationProtocol.ISO15765;
                }
                else
                {
                    return ApplicationProtocol.Unknown;
                }
            }
        }

        /// <summary>
        /// Each read asks _IsConnected again, because ConnectionStatus is not cached.
        /// </summary>
        public bool IsConnected => (ConnectionStatus == ConnectionStatus.Connected);

        public bool IsConnecting
        {
            get { return isConnecting; }
            internal set { isConnecting = value; }
        }

        internal bool ConnectInitComplete
        {
            get { return connectInitComplete; }
            set { connectInitComplete = value; }
        }

        /// <summary>
        /// This is true during a connection attempt as well as once the connection is established.
        /// </summary>
        public bool IsConnectedOrConnecting => (IsConnected || IsConnecting);

        public ConnectionStatus ConnectionStatus => _IsConnected();

        public int AdapterErrorCount {
            get
            {
                int adapterErrorCount = 0;

                // The adapter is asked for its error count on every read, and the initial value of
                // zero is always replaced.
                adapterErrorCount = CheckAdapterErrorCount();

                return adapterErrorCount;
            }
        }

        /// <summary>
        /// This queries the adapter on each read, and if an exception is caught the default value
        /// is passed on to ConvertToBoolean.
        /// </summary>
        internal bool IsEngineRunning => Converter.ConvertToBoolean(ScanTool.ExecuteAndCatchException(()=> ScanTool.Communicator.Channel.ExecuteParameterCommand(InternalTransmitParameterCommands.IsEngineRunning).ParameterValue, true));

        private TriStateBoolean IsVehicleInMotion => Converter.ConvertToTriStateBoolean(ScanTool.ExecuteAndCatchException(()=> ScanTool.Communicator.Channel.ExecuteParameterCommand(InternalTransmitParameterCommands.IsVehicleInMotion).ParameterValue, true));
    }
}
