using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.Communications.Drivers.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using System.Runtime.CompilerServices;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Responses;
using System.IO;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System.Text;

namespace WelmeBex.OBD2.Communications.Adapters
{
    internal class ElmCommunicator : ModalHeaderCommunicator
    {
        #region constants
        /// <summary>
        /// Amount of time to wait for a response to the first read when connecting to a pre-1.5b interface
        /// </summary>
        private static readonly int PreConnectReadTimeout = 1000;
        /// <summary>
        /// Amount of time to spent attempting to write to the interface,
        /// </summary>
        private static readonly int PreConnectWriteTimeout = PreConnectReadTimeout - 500;
        /// <summary>
        /// The post connect read timeout for the ELM interface.
        /// This is longer due tot he prompt handshake protocol requirment between the
        /// ScanTool.net software and the interface. The ECU can't respond during this time so
        /// it can take a while for the interface to respond.
        /// </summary>
        private static readonly int PostScantoolConnectReadTimeout = 5000;
        /// <summary>
        /// Works out to 5000 - 500 = 4500 ms, again 500 ms under the read timeout.
        /// </summary>
        private static readonly int PostScantoolConnectWriteTimeout = PostScantoolConnectReadTimeout - 500;
        /// <summary>
        /// Unlike the ELM, the IxtaVel MX+ doesn't seem to have a long command read timeout
        /// anymore. Previously this was 15 seconds (deprecated in v4.0), was necessary when the
        /// tool would communicatie with the interface over USB. These longer timeouts were required
        /// for a stack overflow that would cause the tool to destabilize.
        /// Update 5/18 observations don't show within typical timeout for some interfaces
        /// UPDATE 12/18 BLE module is much slower than expected. From ~0.200ms to ~1300 with some models.
        /// Do not change unless testing.
        /// </summary>
        private static readonly int PostConnectWriteTimeout = 1500;
        /// <summary>
        /// Any supported ELM-style messages should be sent with a carriage return at the end so they are executed
        /// by the device immediately.
        /// </summary>
        private static readonly char MessageTerminator = '\r';
        /// <summary>
        /// The terminator as a single byte for writes to the raw stream.
        /// </summary>
        private static readonly byte MessageTerminatorByte = (byte)MessageTerminator;
        /// <summary>
        /// ST chips use this to terminate prior communications within the IC read buffers
        /// </summary>
        private static byte ReceiveMessageTerminatorByte = 13; // carriage return: \r (13/0x0D)
        #endregion
        #region members
        protected CommunicationDriver communicationDriver;
        private AsciiStreamWriter writer;
        /// <summary>
        /// When changing the baud rate, IxtaVel open and closes the COM port. Storng reference to be able to close when needed.
        /// </summary>
        private System.IO.Stream baseSerialPortInputStream;
        /// <summary>
        /// When changing the baud rate, IxtaVel open and closes the COM port. Storng reference to be able to close when needed.
        /// </summary>
        private System.IO.Stream baseSerialPortOutputStream;
        private AsciiCommunicationBuffer communicationBuffer;
        private bool cancelConnect;
        /// <summary>
        /// Remembers the InterfaceType used to connect to the interface from called from ConnectAsync
        /// </summary>
        private InterfaceCommunicationType interfaceCommunicationType;
        /// <summary>
        /// Remembers the connection settings used to connect to the interface from the call from ConnectAsync
        /// </summary>
        private ConnectionSettings connectionSettings;
        /// <summary>
        /// Settings the adapter is put into on connect. This object also tracks what the adapter
        /// has reported since.
        /// </summary>
        protected readonly ElmState elmState = new ElmState
        {
            IsEchoOn = true,
            // This is the overal CAN Multi-Frame setting for the ELM interface. This will send
            // CAN messages with DataLengthOptimization ON (going back to the ECU and replying instead
            // of just repeating). Do not modify unless testing.
            IsAllowLongMessagesEnabled = true,
            IsCANMultiFrameSendEnabled = true,
            LineEndings = ElmLineEndings.InterFrame
        };
        private readonly UserMessageTracker userMessageTracker = new UserMessageTracker();
        private readonly ElmVehicleResponseProcessor vehicleResponseProcessor = new ElmVehicleResponseProcessor();
        private HardwareDevice hardwareDevice = HardwareDevice.Unknown;
        #endregion

        internal ElmCommunicator(MessageLog messageLog) : base(messageLog, new ElmChannelController())
        {
        }
        #region properties
        /// <summary>
        /// The new timeout is passed straight to the open driver only on a serial link. Other links
        /// keep the driver's current timeout until it is set elsewhere.
        /// </summary>
        internal override int PostConnectReadTimeout 
        {
            get => base.PostConnectReadTimeout;
            set
            {
                base.PostConnectReadTimeout = value;
                if (interfaceCommunicationType == InterfaceCommunicationType.Usb)
                {
                    if (communicationDriver != null)
                        communicationDriver.SetTimeouts(value, communicationDriver.WriteTimeout);
                }
            }
        }

        /// <summary>
        /// Any link type not listed gives an empty name rather than throwing.
        /// </summary>
        internal override string AdapterName => interfaceCommunicationType switch
        {
            InterfaceCommunicationType.Usb => nameof(InterfaceCommunicationType.Usb),
            InterfaceCommunicationType.Bluetooth => nameof(InterfaceCommunicationType.Bluetooth),
            InterfaceCommunicationType.BluetoothLE => nameof(InterfaceCommunicationType.BluetoothLE),
            InterfaceCommunicationType.DemoMode => nameof(InterfaceCommunicationType.DemoMode),
            InterfaceCommunicationType.Wifi => nameof(InterfaceCommunicationType.Wifi),
            _ => string.Empty
        };

        protected override VehicleResponseProcessor VehicleResponseProcessor => vehicleResponseProcessor;

        internal override int AdapterErrorCount => elmState.AdapterErrorCount;

        internal System.Version AdapterVersion => elmState.ActiveAdaptiveTiming.Version;

        internal override int ReadTimeout => communicationDriver == null ? default : communicationDriver.ReadTimeout;

        internal override int WriteTimeout => communicationDriver == null ? default : communicationDriver.WriteTimeout;

        /// <summary>
        /// The hardware device.
        /// </summary>
        /// <value>The hardware device.</value>
        /// <remarks>
        /// Though we are using BLE-Serial for Bluetooth-based devices in the MAUI app, the tool must know what device is connected to s
        /// select appropriate help documents and known issues
        /// </remarks>
        internal HardwareDevice HardwareDevice
        {
            get
            {
                // A device is inferred only while it is still Unknown, and only for the two
                // IxtaVel Bluetooth links. Once set it is kept, and other link types stay Unknown
                // until assigned.
                if (hardwareDevice == HardwareDevice.Unknown)
                {
                    switch (interfaceCommunicationType)
                    {
                        case InterfaceCommunicationType.Bluetooth:
                            hardwareDevice = HardwareDevice.IxtaVelMXPlus;
                            break;
                        case InterfaceCommunicationType.BluetoothLE:
                            hardwareDevice = HardwareDevice.IxtaVelMXplusBluetoothLE;
                            break;
                    }
                }
                return hardwareDevice;
            }
            set
            {
                hardwareDevice = value;
            }
        }

        internal bool IsSTCommandSetSupported => elmState.ActiveAdaptiveTiming.Model == CommandLayer.ELM327;

        /// <summary>
        /// Only the two IxtaVel Bluetooth link types count as an IxtaVel device.
        /// </summary>
        private bool IsConnectedToIxtaVelDevice { get => interfaceCommunicationType == InterfaceCommunicationType.Bluetooth || interfaceCommunicationType == InterfaceCommunicationType.BluetoothLE; }

        /// <summary>
        /// Both the adapter model and MultiLinq support are required. Either one alone is not
        /// enough.
        /// </summary>
        internal override bool IsJ1850Supported => elmState.ActiveAdaptiveTiming.Model == CommandLayer.OBDLINX_MXPLUS && elmState.IsIxtaVelWithMultiLinq;

        internal override bool IsMSCANSupported => elmState.ActiveAdaptiveTiming.Model == CommandLayer.OBDLINX && elmState.IsIxtaVelWithMultiLinq;

        internal override bool AreOneByteHeadersSupported => elmState.ActiveAdaptiveTiming.Model == CommandLayer.ELM327 || elmState.ActiveAdaptiveTiming.Model == CommandLayer.OBDLINX_MXPLUS;

        /// <summary>
        /// Adapters that report version 1.0 or later get their set-header reply checked. Earlier
        /// versions are not checked.
        /// </summary>
        private bool VerifySetHeaderResponse => elmState.ActiveAdaptiveTiming.Version >= new Version(1, 0);
        #endregion
        #region methods
        private string ErrorOpeningCommunicationsResolution
        {
            get
            {
                return interfaceCommunicationType switch
                {
                    InterfaceCommunicationType.Wifi => WifiDriver.ErrorConnectingResolution,
                    InterfaceCommunicationType.Bluetooth => BluetoothDriver.ErrorConnectingResolution,
                    InterfaceCommunicationType.BluetoothLE => BluetoothLeDriver.ErrorConnectingResolution,
                    _ => string.Empty
                };
            }
        }

        /// <summary>
        /// Opens the transport and brings the adapter into the state the library reads it in:
        /// reset, echo on, no line feeds, headers on and the adaptive timing of the settings. The
        /// vehicle itself is searched for later, by TryConnectingToVehicle.
        /// </summary>
        internal override async Task ConnectAsync(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings, CommunicationSettings communicationSettings)
        {
            this.interfaceCommunicationType = interfaceCommunicationType;
            this.connectionSettings = connectionSettings;
            CommunicationSettings = communicationSettings;
            cancelConnect = false;
            isConnecting = true;

            communicationDriver = CreateDriver(interfaceCommunicationType);
            communicationDriver.InitializeCommunicator(connectionSettings);
            communicationDriver.SetTimeouts(PreConnectReadTimeout, PreConnectWriteTimeout);
            messageLog?.WriteConnectionMessage($"Connecting to {connectionSettings.GetConnectionName()}");
            try
            {
                await communicationDriver.OpenCommunicationsAsync().ConfigureAwait(false);
            }
            catch (ConnectionFailureException)
            {
                isConnecting = false;
                throw;
            }
            catch (Exception ex)
            {
                isConnecting = false;
                throw new ConnectionFailureException(interfaceCommunicationType, ConnectionFailureReason.ErrorOccurredOpeningCommunications, ErrorOpeningCommunicationsResolution, ex);
            }

            baseSerialPortInputStream = communicationDriver.GetBaseInputStream();
            baseSerialPortOutputStream = communicationDriver.GetBaseOutputStream();
            writer = new AsciiStreamWriter(baseSerialPortOutputStream);
            communicationBuffer = new AsciiCommunicationBuffer((byte)'>');

            try
            {
                communicationDriver.SetTimeouts(PostScantoolConnectReadTimeout, PostScantoolConnectWriteTimeout);
                var identity = SendElmCommand(ELMCommands.Reset, ReadElmCommandOptions.DoNotVerify);
                CheckForCancel();
                elmState.ActiveAdaptiveTiming = ElmAdapterVersion.Parse(identity);
                if (elmState.ActiveAdaptiveTiming == null)
                    throw new ConnectionFailureException(interfaceCommunicationType, ConnectionFailureReason.FailedToOpenCommunicationsWithAdapter, ErrorOpeningCommunicationsResolution);
                messageLog?.WriteConnectionMessage(identity);

                SendElmCommand(elmState.IsEchoOn ? ELMCommands.EnableEcho : ELMCommands.DisableEcho, ReadElmCommandOptions.Verify);
                SendElmCommand(ELMCommands.DisableLineFeeds, ReadElmCommandOptions.Verify);
                SendElmCommand(ELMCommands.EnableHeaders, ReadElmCommandOptions.Verify);
                var adaptiveTiming = communicationSettings?.ElmAdaptiveTiming ?? ElmAdaptiveTiming.Normal;
                SendElmCommand(adaptiveTiming == ElmAdaptiveTiming.Off ? ELMCommands.DisableAdaptiveTiming
                    : adaptiveTiming == ElmAdaptiveTiming.Aggressive ? ELMCommands.EnableAggressiveAdaptiveTiming
                    : ELMCommands.EnableNormalAdaptiveTiming, ReadElmCommandOptions.Verify);
                foreach (var command in communicationSettings?.InterfaceInitializationCommands ?? Enumerable.Empty<string>())
                    SendElmCommand(command, ReadElmCommandOptions.DoNotVerify);
                CheckForCancel();
                ReadInputVoltage();

                communicationDriver.SetTimeouts(PostConnectReadTimeout, PostConnectWriteTimeout);
                IsInterfaceConnected = true;
            }
            catch (TimeoutException ex)
            {
                DisconnectCore(false);
                throw new ConnectionFailureException(interfaceCommunicationType, ConnectionFailureReason.TimeoutConnectingToAdapter, ErrorOpeningCommunicationsResolution, ex);
            }
            catch (Exception ex) when (ex is not ConnectionFailureException && ex is not OperationCanceledException)
            {
                DisconnectCore(false);
                throw new ConnectionFailureException(interfaceCommunicationType, ConnectionFailureReason.ErrorOccurredWhileConnecting, ErrorOpeningCommunicationsResolution, ex);
            }
            finally
            {
                isConnecting = false;
            }
        }

        private CommunicationDriver CreateDriver(InterfaceCommunicationType type) => type switch
        {
            InterfaceCommunicationType.Wifi => new WifiDriver(messageLog),
            InterfaceCommunicationType.Bluetooth => new BluetoothDriver(messageLog),
            InterfaceCommunicationType.BluetoothLE => new BluetoothLeDriver(messageLog),
            _ => throw new ConnectionFailureException(type, ConnectionFailureReason.NoCommunicationChannelsAvailable)
        };

        private void CheckForCancel()
        {
            if (cancelConnect)
            {
                messageLog?.WriteLine("Connection cancelled.");
                throw new OperationCanceledException("Connection cancelled.");
            }
        }

        internal override void CancelConnect()
        {
            cancelConnect = true;
            communicationDriver?.CancelConnect();
        }

        protected override void DisconnectCore(bool isUserDisconnecting)
        {
            if (IsInterfaceConnected && communicationDriver != null)
            {
                try
                {
                    SendElmCommand(ELMCommands.CloseProtocol, ReadElmCommandOptions.DoNotVerify);
                }
                catch (Exception ex) when (ex is IOException || ex is TimeoutException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    // The link is going away; a lost reply changes nothing.
                }
            }
            Dispose();
        }

        /// <summary>
        /// Writes one command with its terminator and reads the reply up to the adapter's '>'
        /// prompt, without the echoed command. A reply that does not arrive within the read
        /// timeout raises a TimeoutException.
        /// </summary>
        private string SendElmCommand(string command, ReadElmCommandOptions options)
        {
            lock (syncLock)
            {
                for (var attempt = 0; ; attempt++)
                {
                    communicationBuffer.Clear();
                    messageLog?.WriteLine("Sent: " + command);
                    writer.Write(command + MessageTerminator);
                    var response = ReadUntilPrompt();
                    if (options.RemoveCommandFromResponse && elmState.IsEchoOn && response.StartsWith(command, StringComparison.OrdinalIgnoreCase))
                        response = response.Substring(command.Length);
                    response = response.Trim('\r', '\n', ' ');
                    messageLog?.WriteLine("Received: " + response);

                    if (!options.VerifyResponse || !response.Contains(ELMResponses.UnknownCommandResponse))
                        return response;

                    elmState.AdapterErrorCount++;
                    if (attempt >= options.NumberOfRetries)
                        throw new IncorrectResponseException(IncorrectResponseException.IncorrectResponseReason.Other, $"{command}: {response}");
                }
            }
        }

        private string ReadUntilPrompt()
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(ReadTimeout);
            var single = new byte[1];
            while (true)
            {
                int read;
                try
                {
                    read = baseSerialPortInputStream.Read(single, 0, 1);
                }
                catch (IOException ex)
                {
                    throw new TimeoutException("No reply from the adapter.", ex);
                }
                if (read == 0)
                    throw new IOException("The adapter closed the connection.");
                if (communicationBuffer.AddByte(single[0]))
                    return communicationBuffer.Contents;
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException("No reply from the adapter.");
            }
        }

        internal override Channel OpenChannel(ChannelConfiguration channelConfiguration)
        {
            if (channelConfiguration is ConnectionProfile profile)
                ApplyConnectionProfile(profile);
            return ChannelController.Open(channelConfiguration);
        }

        /// <summary>
        /// Puts the adapter on a fallback profile's K-line protocol (ISO 9141-2 or KWP with a
        /// five-baud initialization, else KWP with a fast one), its speed, initialization address
        /// and header.
        /// </summary>
        private void ApplyConnectionProfile(ConnectionProfile profile)
        {
            profile.Protocol = !profile.isoFiveBaudInitialization ? CommunicationProtocol.ISO14230_4KWP_FAST
                : profile.channelType == ChannelType.ISO ? CommunicationProtocol.ISO9141_2 : CommunicationProtocol.ISO14230_4KWP;
            SendElmCommand(ELMCommands.SetProtocol + ((int)profile.Protocol).ToString("X"), ReadElmCommandOptions.Verify);
            if (profile.speed != null)
                SendElmCommand(ELMCommands.SetISOBaudRate + (profile.speed == 4800 ? "48" : profile.speed == 9600 ? "96" : "10"), ReadElmCommandOptions.Verify);
            if (profile.isoInitializationAddress != null)
                SendElmCommand(ELMCommands.SetISOInitAddress + profile.isoInitializationAddress.Value.ToString("X2"), ReadElmCommandOptions.Verify);
            if (profile.elmSetHeader != null)
                SendElmCommand(ELMCommands.SetHeaders + profile.elmSetHeader.Replace(":", string.Empty), ReadElmCommandOptions.Verify);
        }

        /// <summary>
        /// A profile's modules may answer under other headers; each reply line is read under the
        /// header that the profile maps its own to.
        /// </summary>
        private static string MapResponseHeaders(Channel channel, string response)
        {
            if (channel.Configuration is not ConnectionProfile profile)
                return response;
            var lines = response.Split('\r');
            foreach (var (header, mapped) in profile.isoResponseHeaderModuleToValue)
            {
                var text = header.Replace(':', ' ');
                for (var i = 0; i < lines.Length; i++)
                    if (lines[i].TrimStart().StartsWith(text, StringComparison.OrdinalIgnoreCase))
                        lines[i] = mapped.Replace(':', ' ') + lines[i].TrimStart()[text.Length..];
            }
            return string.Join('\r', lines);
        }

        internal override void CloseChannel(Channel channel) => ChannelController.Close(channel);

        protected override void SetHeaderCore(Channel channel, OBDHeader header)
        {
            var headerText = header.HeaderString.Replace(' ', ':');
            if (channel.Configuration is ConnectionProfile profile && profile.isoRequestHeaderModuleToValue.TryGetValue(headerText, out var mappedHeader))
                headerText = mappedHeader;
            var response = SendElmCommand(ELMCommands.SetHeaders + headerText.Replace(":", string.Empty), ReadElmCommandOptions.DoNotVerify);
            if (VerifySetHeaderResponse && !response.Contains(ELMResponses.OK))
                throw new IncorrectResponseException(IncorrectResponseException.IncorrectResponseReason.Other, $"{ELMCommands.SetHeaders}: {response}");
            channel.SetHeader(header);
        }

        /// <summary>
        /// Sends the OBD-II probe; the adapter searches the protocols on the first request
        /// (SEARCHING...), and a reply that matches the verifier means a vehicle answered. The
        /// protocol found is then read with ATDPN ("A6" is automatic, found protocol 6).
        /// </summary>
        internal override VehicleConnectionResult TryConnectingToVehicle(Channel channel)
        {
            var result = new VehicleConnectionResult();
            var verifier = ConnectionVerifier.OBD2;
            var response = SendElmCommand(new VehicleMessage(0x01, 0x00).PayloadString, ReadElmCommandOptions.DoNotVerify);
            if (verifier.IsNegative(response))
            {
                result.IsPossibleProtocol = true;
                return result;
            }
            if (!verifier.IsPositive(response))
                return result;

            var protocolNumber = SendElmCommand(ELMCommands.GetCommunicationProtocol, ReadElmCommandOptions.Verify).TrimStart('A', 'a');
            if (int.TryParse(protocolNumber, System.Globalization.NumberStyles.HexNumber, null, out var number) && Enum.IsDefined(typeof(CommunicationProtocol), number))
            {
                result.Protocol = (CommunicationProtocol)number;
                channel.SetActualProtocol(result.Protocol.Value);
            }
            result.DidConnect = true;
            IsECUConnected = true;
            return result;
        }

        internal override void ReinitializeConnection(Channel channel, bool lastConnectionFailed)
        {
            if (lastConnectionFailed)
                SendElmCommand(ELMCommands.WarmStart, ReadElmCommandOptions.DoNotVerify);
        }

        /// <summary>
        /// Sends the message and splits the reply by ECU. Adapter texts such as NO DATA, ? and
        /// CAN ERROR come back as a response without data that says why.
        /// </summary>
        internal override VehicleResponse ReadData(Channel channel, VehicleMessage message, EcuId tool)
        {
            if (message.Header != null && !ReferenceEquals(message.Header, channel.Header))
                SetHeaderCore(channel, message.Header);

            string response;
            try
            {
                response = SendElmCommand(message.PayloadString, ReadElmCommandOptions.DoNotVerify);
            }
            catch (Exception ex) when (ex is IOException || ex is TimeoutException || ex is ObjectDisposedException)
            {
                IsECUConnected = false;
                IsInterfaceConnected = false;
                throw new LostCommunicationException(LostCommunicationReason.LinkFailure, LostCommunicationSource.Interface, ex);
            }

            var now = DateTime.Now;
            LastVehicleCommunicationTime = now;
            if (response.Contains(ELMResponses.NoDataResponse) || response.Contains(ELMResponses.UnableToConnectResponse))
                return new NoDataVehicleResponse(NoVehicleDataReason.NoDataResponse, response, now);
            if (response.Contains(ELMResponses.UnknownCommandResponse))
                return new NoDataVehicleResponse(NoVehicleDataReason.UnknownCommandResponse, response, now);
            if ((response + ELMCommands.EndOfResponse).Contains(ELMResponses.CANErrorResponse))
                return new NoDataVehicleResponse(NoVehicleDataReason.CanErrorResponse, response, now);

            var options = new ElmVehicleResponseProcessorOptions(tool, channel.CommunicationState.IsUsingCANExtendedAddressing, elmState.LineEndings, PayloadIsMissingCRC);
            var table = vehicleResponseProcessor.Process(MapResponseHeaders(channel, response.Replace(ELMResponses.Searching, string.Empty)), options, channel.IsCAN);
            return new VehicleResponse(table, now);
        }

        /// <summary>
        /// Reads the adapter's input voltage (ATRV) through the adapter voltage PID, keeping the
        /// highest voltage seen.
        /// </summary>
        internal PIDResponse ReadInputVoltage()
        {
            var reply = SendElmCommand(ELMCommands.ReadInputVoltage, ReadElmCommandOptions.Verify);
            var voltage = PID.Adapter.AdapterVoltage.Converter.Convert(Encoding.ASCII.GetBytes(reply), DateTime.Now, UnitSystem.Metric, null).PIDResponse;
            elmState.MaxVoltageRead = Math.Max(elmState.MaxVoltageRead, voltage.Value);
            return voltage;
        }

        internal override bool VerifyInterfaceConnection()
        {
            try
            {
                return ReadInputVoltage() != null;
            }
            catch (Exception ex) when (ex is IOException || ex is TimeoutException || ex is ObjectDisposedException)
            {
                return false;
            }
        }

        /// <summary>
        /// The adapter's description of itself (AT@1) is its model and its identity (ATI) its
        /// firmware; an ELM327 keeps no serial number or production date. A command the adapter
        /// doesn't know answers nothing.
        /// </summary>
        internal override DeviceInformation ReadDeviceInformation()
        {
            string Read(string command) => SendElmCommand(command, ReadElmCommandOptions.DoNotVerify) is var reply && reply != ELMResponses.UnknownCommandResponse ? reply : null;
            return new(Read(ELMCommands.GetVendorName), Read(ELMCommands.Identify), null, null);
        }

        /// <summary>
        /// An ELM-style adapter passes every OBD-II mode through; manufacturer modes need an
        /// adapter that reports its command set.
        /// </summary>
        internal override bool IsFeatureSupported(AdapterFeature feature) => feature != AdapterFeature.EnhancedModes || IsSTCommandSetSupported;

        internal override void SetTimeouts(int readTimeout, int writeTimeout) => communicationDriver?.SetTimeouts(readTimeout, writeTimeout);
        #endregion

        /// <summary>
        /// The writer is disposed first, then the streams under it, and the driver last. Each field
        /// is set to null, so a second Dispose does nothing.
        /// </summary>
        public override void Dispose()
        {
            writer?.Dispose();
            writer = null;
            baseSerialPortInputStream?.Dispose();
            baseSerialPortInputStream = null;
            baseSerialPortOutputStream?.Dispose();
            baseSerialPortOutputStream = null;
            communicationBuffer?.Dispose();
            communicationBuffer = null;
            communicationDriver?.Dispose();
            communicationDriver = null;
        }

        /// <summary>
        /// A command queued for the adapter, tagged with whether it is an adapter command, a query
        /// or a vehicle message.
        /// </summary>
        internal class AdapterMessage
        {
            private readonly AdapterMessageType _MessageType;
            private readonly string _Message;

            internal AdapterMessageType MessageType { get { return _MessageType; } }

            internal string Message { get { return _Message; } }
        }

        internal class ElmCommandAdapterMessageResponse : AdapterMessageResponse
        {
            private readonly bool _Succeeded;

            internal bool Succeeded { get => _Succeeded; }
        }

        /// <summary>
        /// Controls retries for one read: how many, whether an unknown reply is retried, and
        /// whether a timeout on the last try disconnects.
        /// </summary>
        internal struct ReadWithRetryOptions
        {
            private readonly bool _RetryOnUnknownResponse;
            private readonly int _NumberOfRetries;
            private readonly bool _DisconnectOnLastRetryTimeout;
            private readonly bool _ReadUntilTimeout;

            internal bool RetryOnUnknownResponse { get { return _RetryOnUnknownResponse; } }

            internal int NumberOfRetries { get { return _NumberOfRetries; } }

            internal bool DisconnectOnLastRetryTimeout { get { return _DisconnectOnLastRetryTimeout; } }

            internal bool ReadUntilTimeout { get { return _ReadUntilTimeout; } }
        }

        internal struct ReadElmCommandOptions
        {
            private readonly bool _VerifyResponse;
            private readonly bool _RemoveCommandFromResponse;
            private readonly int _NumberOfRetries;

            private ReadElmCommandOptions(bool verifyResponse, bool removeCommandFromResponse, int numberOfRetries)
            {
                _VerifyResponse = verifyResponse;
                _RemoveCommandFromResponse = removeCommandFromResponse;
                _NumberOfRetries = numberOfRetries;
            }

            /// <summary>
            /// Both presets strip the echoed command from the reply and use the default retry
            /// count. They differ only in whether the reply is checked.
            /// </summary>
            internal static ElmCommunicator.ReadElmCommandOptions Verify => new(true, true, DefaultReadOptions.DefaultNumberOfRetries);

            internal static ElmCommunicator.ReadElmCommandOptions DoNotVerify => new(false, true, DefaultReadOptions.DefaultNumberOfRetries);

            internal bool VerifyResponse { get => _VerifyResponse; }

            internal bool RemoveCommandFromResponse { get => _RemoveCommandFromResponse; }

            internal int NumberOfRetries { get => _NumberOfRetries; }
        }

        /// <summary>
        /// What the adapter is set to and what it has reported since connecting. Many feature
        /// checks read the model and version from ActiveAdaptiveTiming.
        /// </summary>
        internal class ElmState
        {
            #region members
            private bool isEchoOn;
            private bool isAllowLongMessagesEnabled;
            private bool isCANMultiFrameSendEnabled;
            private ElmLineEndings lineEndings;
            private double maxVoltageRead;
            private int adapterErrorCount;
            private string productID;
            private readonly CommandSupport commandSupport = new CommandSupport();
            private ElmAdapterVersion activeAdaptiveTiming;
            private bool supportsCommandBatching;
            /// <summary>
            /// Starts false until the adapter reports MultiLinq support.
            /// </summary>
            private bool isIxtaVelWithMultiLinq = false;
            /// <summary>
            /// The fast-init times currently set on the adapter, so they are sent again only when a
            /// channel needs different values.
            /// </summary>
            private int activeKWPFastInitLowTime;
            private int activeKWPFastInitHighTime;
            #endregion
            #region properties
            /// <summary>
            /// Do not set to false unless testing
            /// 
            /// Wifi version 1.1 and 1.2 prevent this from working
            /// 
            /// This is required for APDUs that use a first response of O/X/SYN and a second response of O/X/R
            /// </summary>
            internal bool IsEchoOn { get => isEchoOn; set => isEchoOn = value; }
            
            internal bool IsAllowLongMessagesEnabled { get => isAllowLongMessagesEnabled; set => isAllowLongMessagesEnabled = value; }
            
            internal bool IsCANMultiFrameSendEnabled { get => isCANMultiFrameSendEnabled; set => isCANMultiFrameSendEnabled = value; }
            
            internal ElmLineEndings LineEndings { get => lineEndings; set => lineEndings = value; }
            
            internal double MaxVoltageRead { get => maxVoltageRead; set => maxVoltageRead = value; }
            
            internal int AdapterErrorCount { get => adapterErrorCount; set => adapterErrorCount = value; }
            
            internal string ProductId { get => productID; set => productID = value; }
            
            internal CommandSupport CommandSupport => commandSupport;
            
            internal ElmAdapterVersion ActiveAdaptiveTiming { get => activeAdaptiveTiming; set => activeAdaptiveTiming = value; }
            
            internal bool SupportsCommandBatching { get => supportsCommandBatching; set => supportsCommandBatching = value; }
            
            internal bool IsIxtaVelWithMultiLinq { get => isIxtaVelWithMultiLinq; set => isIxtaVelWithMultiLinq = value; }
            
            internal int ActiveKWPFastInitLowTime { get => activeKWPFastInitLowTime; set => activeKWPFastInitLowTime = value; }
            
            internal int ActiveKWPFastInitHighTime { get => activeKWPFastInitHighTime; set => activeKWPFastInitHighTime = value; }
            #endregion
        }

        /// <summary>
        /// Remembers which warnings were already shown so each appears at most once per connection.
        /// </summary>
        private class UserMessageTracker
        {
            private bool adapterFeaturesNotAvailableWarningDisplayed;

            internal bool AdapterFeaturesNotAvailableWarningDisplayed { get => adapterFeaturesNotAvailableWarningDisplayed; set => adapterFeaturesNotAvailableWarningDisplayed = value; }
        }

        /// <summary>
        /// A probe reply used to judge a connection. A match on the positive fragment means the ECU
        /// answered. A match on the negative fragment means it answered but rejected the request.
        /// </summary>
        internal class ConnectionVerifier
        {
            private readonly string positiveResponseFragment;
            private readonly string negativeResponseFragment;
            private readonly string _Message;

            private ConnectionVerifier(string positiveResponseFragment, string negativeResponseFragment, string message)
            {
                this.positiveResponseFragment = positiveResponseFragment;
                this.negativeResponseFragment = negativeResponseFragment;
                _Message = message;
            }

            /// <summary>
            /// A new instance is returned on each access.
            /// </summary>
            internal static ElmCommunicator.ConnectionVerifier OBD2 { get => new("41 00 BE 3E B8 11", "7F 01 11", "Ready"); }

            internal static ElmCommunicator.ConnectionVerifier OBDonUDS { get => new("62 F1 90", "7F 22 11", string.Empty); }

            internal string Message { get => _Message; }

            /// <summary>
            /// The reply carries the fragment's service and PID bytes, for example 41 00.
            /// </summary>
            internal bool IsPositive(string response) => response.Contains(positiveResponseFragment.Substring(0, 5));

            internal bool IsNegative(string response) => response.Contains(negativeResponseFragment);
        }

        /// <summary>
        /// The model and version an adapter gives in its identify reply, for example "ELM327 v1.5".
        /// </summary>
        internal class ElmAdapterVersion
        {
            internal CommandLayer Model { get; private set; }

            internal Version Version { get; private set; }

            internal static ElmAdapterVersion Parse(string identity)
            {
                var match = Regex.Match(identity ?? string.Empty, @"(ELM327|OBDLink MX\+|OBDLink)\s+v?(\d+\.\d+)", RegexOptions.IgnoreCase);
                if (!match.Success)
                    return null;

                var model = match.Groups[1].Value.ToUpperInvariant();
                return new ElmAdapterVersion
                {
                    Model = model == "ELM327" ? CommandLayer.ELM327 : model.EndsWith("+") ? CommandLayer.OBDLINX_MXPLUS : CommandLayer.OBDLINX,
                    Version = Version.Parse(match.Groups[2].Value)
                };
            }
        }

        internal enum CommandLayer
        {
            ELM327,
            OBDLINX,
            OBDLINX_MXPLUS
        }

        /// <summary>
        /// Records which optional adapter commands were found to work. Each defaults to
        /// unsupported.
        /// </summary>
        internal class CommandSupport
        {
            private bool _ATCRA = default;
            private bool _ATAR = default;

            internal bool ATCRA { get => _ATCRA; set => _ATCRA = value; }

            internal bool ATAR { get => _ATAR; set => _ATAR = value; }
        }

        internal abstract class AdapterMessageResponse
        {
            private readonly ElmCommunicator.AdapterMessage _Request;
        }

        internal enum AdapterMessageType
        {
            ElmCommand,
            ElmQuery,
            Vehicle
        }

        internal static class DefaultReadOptions
        {
            /// <summary>
            /// A static field that is not readonly, so a change here affects every later use of the
            /// Verify and DoNotVerify presets.
            /// </summary>
            internal static int DefaultNumberOfRetries = 2;
        }

        internal class ElmQueryAdapterMessageResponse : AdapterMessageResponse
        {
            private readonly string _Response;
        }

        /// <summary>
        /// Adapter commands kept as hex text of their bytes, in the same form the message log uses.
        /// </summary>
        private static class IxtaVelCommands
        {
            internal static readonly string FirmwareID = MessageLog.ASCIIToHexString("AT@1\r");
            internal static readonly string HardwareDeviceID = MessageLog.ASCIIToHexString("AT@6\r");
            internal static readonly string DeviceSummary = MessageLog.ASCIIToHexString("AT@D\r");
            internal static readonly string SerialNumber = MessageLog.ASCIIToHexString("AT@S\r");
            internal static readonly string ManufacturerID = MessageLog.ASCIIToHexString("AT@VM\r");
            internal static readonly string GetPowerSaveSettings = MessageLog.BytesToHexString(new byte[] { 0xC2, 0x11, 0x23, 0xD5, 0x30 });
            internal static readonly string SetOBDBaudRate = MessageLog.ASCIIToHexString("STP33 STBR");
            internal static readonly string LEDsOn = MessageLog.ASCIIToHexString("ATL1\r");
            internal static readonly string LEDsOff = MessageLog.ASCIIToHexString("ATL0\r");
            internal static readonly string SetMXPPairingMode = MessageLog.ASCIIToHexString("STP33 STBR");
            internal static readonly string DisableMultiFrameCANSegmentation = MessageLog.ASCIIToHexString("STCSEGT1\r");
            internal static readonly string EnableMultiFrameCANSegmentation = MessageLog.ASCIIToHexString("STCSEGT0\r");
        }

        internal class VehicleAdapterMessageResponse : AdapterMessageResponse
        {
            /// <summary>
            /// The Vehicle command response that tells the command type, payload, and any other data in the response
            /// Because this has an inherent response time, we will encapsulate it within a response class
            /// </summary>
            private readonly string _VehicleMessage;
        }
    }

    /// <summary>
    /// Outcome of one attempt to reach the vehicle on a channel. Protocol stays null unless one was
    /// identified.
    /// </summary>
    internal class VehicleConnectionResult
    {
        private bool _DidConnect;
        private bool _IsPossibleProtocol;
        private CommunicationProtocol? _Protocol = null;

        internal bool DidConnect { get => _DidConnect; set => _DidConnect = value; }

        /// <summary>
        /// Set when the protocol could not be confirmed but was not ruled out either.
        /// </summary>
        internal bool IsPossibleProtocol { get => _IsPossibleProtocol; set => _IsPossibleProtocol = value; }

        internal CommunicationProtocol? Protocol { get => _Protocol; set => _Protocol = value; }

        internal bool IsOBDonUDS { get => _IsOBDonUDS; set => _IsOBDonUDS = value; }

        private bool _IsOBDonUDS;
    }
}
