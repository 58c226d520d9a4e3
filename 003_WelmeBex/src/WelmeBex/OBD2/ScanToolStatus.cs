/*
 * Reports the state of the scan tool's connection, worked out on each read from the ScanTool's
 * communicator and connection information. Only ConnectionId, IsConnecting and ConnectInitComplete
 * are kept as fields. ConnectionStatus is the base that IsConnected, IsConnectedOrConnecting and
 * ScanTool.IsConnected follow. The engine and motion checks send parameter commands through
 * ExecuteAndCatchException, so an adapter error gives a default value instead of an exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2
{
    //Provides properties that provide the status of a particular ScanTool and its vehicle connection
    public partial class ScanToolStatus : ScanToolBase
    {
        internal ScanToolStatus(ScanTool scanTool) : base(scanTool)
        {
        }

        private int connectionId;
        private bool isConnecting;
        private bool connectInitComplete;

        /// <summary>
        /// ConnectAsync raises this by one for each successful connection.
        /// </summary>
        public int ConnectionId
        {
            get { return connectionId; }
            internal set { connectionId = value; }
        }

        /// <summary>
        /// True only with an ELM communicator on a J1850 channel; the == true makes it false before
        /// a connection.
        /// </summary>
        public bool IsConnectedToJ1850Protocol => ScanTool.Communicator is ElmCommunicator &&
                                                  ScanTool.Connection.ConnectionInformation?.GenericOBD2Channel?.IsJ1850 == true;

        public ApplicationProtocol ApplicationProtocol
        {
            get
            {
                // This maps the protocol the adapter detected to an application protocol, for
                // example SAE J1850 VPW to J1850VPW, and any protocol not listed (or none before a
                // connection) maps to Unknown.
                CommunicationProtocol? protocol = ScanTool.Connection.ConnectionInformation?.GenericOBD2Protocol;
                if (protocol == CommunicationProtocol.SAEJ1850VPW)
                {
                    return ApplicationProtocol.J1850VPW;
                }
                else if (protocol == CommunicationProtocol.SAEJ1850PWM)
                {
                    return ApplicationProtocol.J1850PWM;
                }
                else if (protocol == CommunicationProtocol.ISO9141_2)
                {
                    return ApplicationProtocol.ISO9141;
                }
                else if (protocol == CommunicationProtocol.ISO14230_4KWP ||
                         protocol == CommunicationProtocol.ISO14230_4KWP_FAST)
                {
                    return ApplicationProtocol.ISO14230KWP;
                }
                else if (protocol is >= CommunicationProtocol.ISO15765_4CAN_11_500 and <= CommunicationProtocol.ISO15765_4CAN_29_250)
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
        /// True only when the ECU is reached; an adapter connected without a vehicle gives false.
        /// </summary>
        public bool IsConnected => (ConnectionStatus == ConnectionStatus.ConnectedToECU);

        /// <summary>
        /// ConnectAsync sets this for the length of an attempt and clears it in its finally block.
        /// </summary>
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

        public bool IsConnectedOrConnecting => (IsConnected || IsConnecting);

        public ConnectionStatus ConnectionStatus => _IsConnected();

        public int AdapterErrorCount {
            get
            {
                int adapterErrorCount = 0;

                // Zero when there is no communicator.
                adapterErrorCount = CheckAdapterErrorCount();

                return adapterErrorCount;
            }
        }

        /// <summary>
        /// Ordered by progress: no communicator, connecting, the adapter alone, or adapter and ECU.
        /// </summary>
        private ConnectionStatus _IsConnected()
        {
            var communicator = ScanTool.Communicator;
            // Checked first, so Connecting is reported throughout ConnectAsync, even after the
            // communicator already reports a connection.
            if (isConnecting)
                return ConnectionStatus.Connecting;
            // The local copy keeps all checks on one communicator, even if Disconnect clears
            // ScanTool.Communicator in the meantime.
            if (communicator == null || !communicator.IsInterfaceConnected)
                return ConnectionStatus.NotConnected;
            return communicator.IsECUConnected ? ConnectionStatus.ConnectedToECU : ConnectionStatus.ConnectedToInterface;
        }

        private int CheckAdapterErrorCount() => ScanTool.Communicator?.AdapterErrorCount ?? 0;

        /// <summary>
        /// With true, a caught error is logged and counts toward the consecutive timeouts; the
        /// default result then goes to the converter.
        /// </summary>
        internal bool IsEngineRunning => Converter.ConvertToBoolean(ScanTool.ExecuteAndCatchException(()=> ScanTool.Communicator.Channel.ExecuteParameterCommand(InternalTransmitParameterCommands.IsEngineRunning).ParameterValue, true));

        private TriStateBoolean IsVehicleInMotion => Converter.ConvertToTriStateBoolean(ScanTool.ExecuteAndCatchException(()=> ScanTool.Communicator.Channel.ExecuteParameterCommand(InternalTransmitParameterCommands.IsVehicleInMotion).ParameterValue, true));
    }
}
