using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Communications.Channels
{
    /// <summary>
    /// Represents a standardized order of hardware communications used to communicate with a specific ECU/Protocol (ex. ISO 15765-4 CAN at 11-bit 500k)
    /// </summary>
    /// <remarks>
    /// ChannelConfiguration has all the information to open/create the channel. Most critically this includes the Protocol, header(s) and flow control message(s).
    /// If the adapter supports it, we can setup multiple channels with the interface.
    /// A channel is identified by a communication pipe number. (ex. STPX pipeid, EEA1 communication module, etc.)
    /// </remarks>
    internal class Channel : IToolAddressProvider
    {
        #region Fields
        /// <summary>
        /// The pipe number that identifies this channel on the adapter.
        /// </summary>
        private readonly int number;
        private readonly ChannelConfiguration configuration;

        /// <summary>
        /// Filled in once the vehicle reports the protocol it actually uses. Until then the
        /// configured protocol is used.
        /// </summary>
        private CommunicationProtocol? actualProtocol;

        /// <summary>
        /// The minimum vehicle communication time override for this channel
        /// Before IxtaVel devices had EN50 support to determine channel timing;
        ///  we had to hardcode this. Now this member is only used to override the
        ///  protocol minimum value in certain cases, ex. -Do A0
        /// </summary>
        private int? minVehicleCommunicationTimeOverrideMsec;
        private OBDHeader header;
        #endregion
        #region Properties
        internal int Number { get => number; }

        internal ChannelConfiguration Configuration { get => configuration; }

        public byte ToolAddress { get => configuration.ToolAddress; }

        /// <summary>
        /// A detected protocol takes priority over the configured one, so the CAN and J1850 checks
        /// follow the vehicle rather than the configuration.
        /// </summary>
        internal CommunicationProtocol Protocol { get => actualProtocol.HasValue ? actualProtocol.Value : configuration.Protocol; }

        internal bool IsCAN { get => CommunicationProtocolHelper.IsCAN(Protocol); }

        internal bool IsJ1850 { get => CommunicationProtocolHelper.IsJ1850(Protocol); }

        /// <summary>
        /// The override replaces the protocol minimum when it is set. Otherwise the minimum comes
        /// from the active protocol, so it changes once a protocol is detected.
        /// </summary>
        internal int MinVehicleCommunicationTimeMsec { get => minVehicleCommunicationTimeOverrideMsec.HasValue ? minVehicleCommunicationTimeOverrideMsec.Value : Protocol.GetMinVehicleCommunicationTimeMsec(); }

        internal OBDHeader Header { get { return header; } private set { header = value; } }

        internal ChannelCommunicationState CommunicationState { get => communicationState; }

        internal bool IsOpen { get; private set; }
        #endregion

        private readonly ChannelCommunicationState communicationState;
        /// <summary>
        /// Marks that the header must be sent to the adapter again before the next message.
        /// </summary>
        private bool headerRefreshRequired;

        internal Channel(int number, ChannelConfiguration configuration)
        {
            this.number = number;
            this.configuration = configuration;
            this.header = configuration.Header;
            this.communicationState = new ChannelCommunicationState();
        }

        internal void Open() => IsOpen = true;

        internal void Close() => IsOpen = false;

        /// <summary>
        /// The protocol the adapter found, which stands in for the configured one.
        /// </summary>
        internal void SetActualProtocol(CommunicationProtocol protocol) => actualProtocol = protocol;

        /// <summary>
        /// The communicator that made the connection on this channel.
        /// </summary>
        internal Adapters.Communicator Communicator { get; set; }

        /// <summary>
        /// Asks for a state of the vehicle that an adapter may watch itself. The ELM-style and
        /// emulated adapters watch none, so the vehicle is asked: the engine runs while an ECU
        /// reports an engine speed (PID 0C) above zero, and the vehicle moves while one reports a
        /// speed (PID 0D) above zero. No answer gives no value, an unknown state.
        /// </summary>
        internal ParameterCommandResponse ExecuteParameterCommand(InternalTransmitParameterCommands command)
        {
            byte pid = command == InternalTransmitParameterCommands.IsEngineRunning ? (byte)0x0C : (byte)0x0D;
            Responses.VehicleResponse response;
            lock (Communicator.CommLock)
                response = Communicator.ReadData(this, new VehicleMessage(0x01, pid), null);
            byte[][] replies = response.Data.SelectMany(ecuReplies => ecuReplies.Value).Where(reply => reply.Length > 2 && reply[1] == pid).ToArray();
            return new ParameterCommandResponse(replies.Length == 0 ? null : replies.Any(reply => reply.Skip(2).Any(value => value != 0)) ? "1" : "0");
        }

        internal void SetHeader(OBDHeader header)
        {
            headerRefreshRequired = !ReferenceEquals(this.header, header);
            Header = header;
        }
    }
}
