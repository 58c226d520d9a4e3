using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Responses;

namespace WelmeBex.OBD2.Communications.Adapters
{
    /// <summary>
    /// An implementation of <see cref="Communicator"/> that simulates communication with a vehicle.
    /// The <see cref="Communicator"/> interface is used by other components of the library to read bytes from and write bytes to
    /// the supported adapters, which, in actual vehicle communication, uses the existing <see cref="Communicator"/>
    /// implementations as the bridge between the library and the vendor-supplied code used to read and write those bytes
    /// (see <see cref="CommunicationDriver"/>). We can simulate the adapter by implementing the <see cref="Communicator"/> interface
    /// in a way that simulates a vehicle's responses to a caller's requests.
    /// </summary>
    internal class VirtualCommunicator : Communicator
    {
        /// <summary>
        /// Replaced as a whole rather than mutated field by field, so it is not readonly; holds the
        /// protocol and connection flag the base class sees. It is null until Connect and after Disconnect.
        /// </summary>
        private CommunicatorState communicatorState;
        private readonly VehicleSimulator vehicleSimulator;
        private readonly VehicleResponseProcessor vehicleResponseProcessor;

        /// <summary>
        /// Stays zero until assigned; real adapters change test behaviour on a zero timeout, so it
        /// should be set non-zero before tests run.
        /// </summary>
        private int readTimeout;
        private int writeTimeout;

        internal VirtualCommunicator(MessageLog messageLog) : base(messageLog, null)
        {
            vehicleSimulator = VehicleSimulator.Create();
        }

        /// <summary>
        /// Gets the response parser and correlator used to handle raw responses.
        /// Used in by the base class <see cref="Communicator" />
        /// </summary>
        protected override VehicleResponseProcessor VehicleResponseProcessor =>
            vehicleResponseProcessor;

        /// <summary>
        /// Not used.
        /// Used by the base class <see cref="Communicator" />
        /// </summary>
        internal override bool IsJ1850Supported => true;

        /// <summary>
        /// Not used.
        /// Used by the base class <see cref="Communicator" />
        /// </summary>
        internal override bool IsMSCANSupported => false;

        /// <summary>
        /// Not used.
        /// Used by the base class <see cref="Communicator" />
        /// </summary>
        internal override bool AreOneByteHeadersSupported => true;

        /// <summary>
        /// Gets the name of the adapter.
        /// Used by the base class <see cref="Communicator" />
        /// </summary>
        internal override string AdapterName => "Virtual Adapter";

        /// <summary>
        /// For compatibility with real adapters.  Is set to a non-zero value as a value of zero
        /// for a real adapter causes communication tests to alter their behavior.
        /// Used by the base class <see cref="Communicator" />
        /// </summary>
        internal override int ReadTimeout => readTimeout;

        /// <summary>
        /// For compatibility with real adapters.  Is set to a non-zero value as a value of zero
        /// for a real adapter causes communication tests to alter their behavior.
        /// Used by the base class <see cref="Communicator" />
        /// </summary>
        internal override int WriteTimeout => writeTimeout;

        /// <summary>
        /// Not used.
        /// Used by the base class <see cref="Communicator" />
        /// </summary>
        internal override int AdapterErrorCount => 0;

        private void ThrowOnCommunicatorNotConnected()
        {
            if (communicatorState == null)
                throw new InvalidOperationException("Run Connect before calling this method.");
        }

        /// <summary>
        /// Connect finishes in one step: the simulated vehicle is built with the values below and
        /// there is no adapter handshake.
        /// </summary>
        internal override Task ConnectAsync(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings, CommunicationSettings communicationSettings)
        {
            if (communicatorState != null)
                throw new InvalidOperationException("Disconnect before calling connect again.");

            if (interfaceCommunicationType != InterfaceCommunicationType.DemoMode)
                throw new InvalidOperationException("Virtual communicator does not support any communication except virtual.");

            CommunicationSettings = communicationSettings;
            communicatorState = new CommunicatorState();
            readTimeout = writeTimeout = DefaultPostConnectReadTimeout;
            IsInterfaceConnected = true;
            messageLog?.WriteConnectionMessage(AdapterName);
            return Task.CompletedTask;
        }

        protected override void DisconnectCore(bool isUserDisconnecting)
        {
            // The state is cleared, so every guarded call throws until the next Connect.
            communicatorState = null;
            if (vehicleSimulator != null)
                vehicleSimulator.IsConnected = false;
        }

        internal override void CancelConnect() { }

        internal override Channel OpenChannel(ChannelConfiguration channelConfiguration)
        {
            ThrowOnCommunicatorNotConnected();
            var channel = new Channel(0, channelConfiguration);
            channel.Open();
            return channel;
        }

        internal override void CloseChannel(Channel channel) => channel.Close();

        /// <summary>
        /// The vehicle counts as found when an ECU answers the supported-PIDs request; the channel
        /// then takes the simulator's protocol.
        /// </summary>
        internal override VehicleConnectionResult TryConnectingToVehicle(Channel channel)
        {
            ThrowOnCommunicatorNotConnected();
            var result = new VehicleConnectionResult();
            var response = ReadData(channel, new VehicleMessage(0x01, 0x00), null);
            if (response.HasData)
            {
                channel.SetActualProtocol(vehicleSimulator.OBD2Protocol);
                communicatorState.OBD2Protocol = vehicleSimulator.OBD2Protocol;
                communicatorState.IsConnected = vehicleSimulator.IsConnected = true;
                IsECUConnected = true;
                result.DidConnect = true;
                result.Protocol = vehicleSimulator.OBD2Protocol;
            }
            return result;
        }

        internal override void ReinitializeConnection(Channel channel, bool lastConnectionFailed) { }

        /// <summary>
        /// Each simulated ECU answers from its own state; an ECU with nothing to say stays silent,
        /// and a request no ECU answers gives NO DATA as an adapter would.
        /// </summary>
        internal override VehicleResponse ReadData(Channel channel, VehicleMessage message, EcuId tool)
        {
            ThrowOnCommunicatorNotConnected();
            var now = DateTime.Now;
            var table = new VehicleResponseTable(message.PayloadString);
            foreach (var ecu in vehicleSimulator.Ecus)
            {
                var reply = ecu.Respond(message.Payload, now);
                if (reply != null)
                    table.Add(ecu.Ecu, reply);
            }
            LastVehicleCommunicationTime = now;
            if (!table.HasData && !table.HasNegativeResponseData)
                return new NoDataVehicleResponse(NoVehicleDataReason.NoDataResponse, message.PayloadString, now);
            return new VehicleResponse(table, now);
        }

        internal override bool VerifyInterfaceConnection() => communicatorState != null;

        /// <summary>
        /// The emulated adapter is its name, on the library's version; it has no serial number or
        /// production date.
        /// </summary>
        internal override DeviceInformation ReadDeviceInformation() => new(AdapterName, typeof(VirtualCommunicator).Assembly.GetName().Version?.ToString(), null, null);

        internal override bool IsFeatureSupported(AdapterFeature feature) => feature != AdapterFeature.EnhancedModes;

        internal override void SetTimeouts(int readTimeout, int writeTimeout)
        {
            this.readTimeout = readTimeout;
            this.writeTimeout = writeTimeout;
        }

        public override void Dispose() { }

        /// <summary>
        /// Internal state of this virtual communicator.
        /// </summary>
        private class CommunicatorState
        {
            /// <summary>
            /// Protocol the caller has selected, which may differ from the simulator's own
            /// protocol.
            /// </summary>
            public CommunicationProtocol OBD2Protocol { get; set; }

            public bool IsConnected { get; set; }
        }

        /// <summary>
        /// Simulator which provides simulated vehicle responses.
        /// </summary>
        private class VehicleSimulator
        {
            /// <summary>
            /// Protocol the simulated vehicle answers on; requests on any other protocol are
            /// expected to go unanswered.
            /// </summary>
            public CommunicationProtocol OBD2Protocol { get; set; }

            public bool IsConnected { get; set; }

            /// <summary>
            /// One entry per simulated ECU; a request may get one reply from each ECU that supports
            /// it.
            /// </summary>
            public VehicleSimulatorEcu[] Ecus { get; }

            private VehicleSimulator(CommunicationProtocol protocol, params VehicleSimulatorEcu[] ecus)
            {
                OBD2Protocol = protocol;
                Ecus = ecus;
            }

            /// <summary>
            /// One engine ECU on 11-bit CAN. Each sine provider takes frequency in Hz, minimum,
            /// maximum and number of bytes, in the raw units of the PID: for example the raw RPM
            /// swings 700 to 3200 at 10 Hz in 2 bytes, and module voltage 12000 to 16000 mV at 1 Hz.
            /// The vehicle drives off from a standstill to 120 km/h and back every 20 seconds.
            /// </summary>
            internal static VehicleSimulator Create()
            {
                var engine = new VehicleSimulatorEcu(
                    new PIDWithResponse(0x01 /* MIL status */, new ConstantPIDValueProvider(0x00, 0x07, 0xE5, 0x00)),
                    new PIDWithResponse(0x0C /* engine RPM */, new SineWavePIDValueProvider(10, 700, 3200, 2)),
                    new PIDWithResponse(0x0D /* vehicle speed */, new SineWavePIDValueProvider(0.05, 0, 120, 1)),
                    new PIDWithResponse(0x11 /* throttle position */, new SineWavePIDValueProvider(0.5, 30, 90, 1)),
                    new PIDWithResponse(0x34 /* O2 sensor 1 wide range lambda, current */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x35 /* O2 sensor 2 */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x36 /* O2 sensor 3 */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x37 /* O2 sensor 4 */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x38 /* O2 sensor 5 */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x39 /* O2 sensor 6 */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x3A /* O2 sensor 7 */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x3B /* O2 sensor 8 */, new SineWavePIDValueProvider(0.1, 30, 90, 4)),
                    new PIDWithResponse(0x05 /* engine coolant temperature */, new SineWavePIDValueProvider(0.5, 30, 90, 1)),
                    new PIDWithResponse(0x0F /* intake air temperature */, new SineWavePIDValueProvider(0.5, 0, 90, 1)),
                    new PIDWithResponse(0x42 /* module voltage */, new SineWavePIDValueProvider(1, 12000, 16000, 2)),
                    new PIDWithResponse(0x44 /* commanded equivalence ratio */, new SineWavePIDValueProvider(0.01, 30, 80, 2)),
                    new PIDWithResponse(0x2F /* fuel tank level input */, new SineWavePIDValueProvider(0.01, 102, 204, 1)),
                    new PIDWithResponse(0x47 /* absolute throttle position B */, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
                    new PIDWithResponse(0x48 /* absolute throttle position C */, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
                    new PIDWithResponse(0x49 /* accelerator pedal position D */, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
                    new PIDWithResponse(0x4A /* accelerator pedal position E */, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
                    new PIDWithResponse(0x4B /* accelerator pedal position F */, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
                    new PIDWithResponse(0x02 /* DTC that caused the freeze frame */, new ConstantPIDValueProvider(0xff, 0xff)))
                {
                    Ecu = new EcuId(0x7E8),
                    EcuName = "ECM-EngineControl",
                    TroubleCodes = new[]
                    {
                        new TroubleCodeResponse { Code = new byte[] { 0x0a, 0xaa, 0x0b, 0xbb }, Mode = 0x47 },
                        new TroubleCodeResponse { Code = new byte[] { 0x01, 0x11 }, Mode = 0x43 }
                    },
                    // Frame 0, keyed by PID number, each value as long as SAE J1979 gives that PID;
                    // the support bitmaps and PID 02, the code that stored the frame, are worked
                    // out when asked.
                    FreezeFrameBytes = new Dictionary<byte, byte[]>
                    {
                        { 0x05, new byte[] { 0xdc } },
                        { 0x07, new byte[] { 0x33 } },
                        { 0x13, new byte[] { 0x66 } },
                        { 0x15, new byte[] { 0x55, 0x55 } },
                        { 0x2f, new byte[] { 0xab } },
                        { 0x30, new byte[] { 0x03 } },
                        { 0x31, new byte[] { 0x00, 0x77 } },
                        { 0x33, new byte[] { 0xbb } },
                        { 0x34, new byte[] { 0x18, 0x00, 0x80, 0x00 } },
                        { 0x42, new byte[] { 0x34, 0x12 } },
                        { 0x43, new byte[] { 0xff, 0xff } },
                        { 0x44, new byte[] { 0xee, 0xee } },
                        { 0x45, new byte[] { 0xee } },
                        { 0x4d, new byte[] { 0xee, 0x00 } },
                        { 0x5c, new byte[] { 0xdd } }
                    },
                    // On-board monitoring tests, nine bytes each as SAE J1979 gives them on CAN: the
                    // monitor ID, the test ID, the unit and scaling ID, then value, minimum and
                    // maximum in two bytes each. Oxygen sensor bank 1 sensor 1, its rich to lean
                    // and lean to rich threshold voltages (0.122 mV a bit), and catalyst bank 1.
                    Mode06Bytes = new[]
                    {
                        new byte[] { 0x01, 0x01, 0x0A, 0x0E, 0x66, 0x0E, 0x66, 0x0E, 0x66 },
                        new byte[] { 0x01, 0x02, 0x0A, 0x0E, 0x66, 0x0E, 0x66, 0x0E, 0x66 },
                        new byte[] { 0x21, 0x80, 0x24, 0x00, 0x47, 0x00, 0x00, 0x00, 0x80 }
                    },
                    // The VIN is seven ASCII bytes spelling "TESTVIN", not a full-length VIN.
                    VinBytes = new[] { (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'V', (byte)'I', (byte)'N' },
                    InPerformanceTrackingCounterBytes = new byte[] { 1, 2, 3 },
                    CalibrationIDBytes = new byte[] { 0x49, 0x44, 0x00, 0x00 },
                    CalibrationVerificationBytes = new byte[] { 0x64, 0x00, 0x00, 0x00 }
                };
                return new VehicleSimulator(CommunicationProtocol.ISO15765_4CAN_11_500, engine);
            }
        }

        /// <summary>
        /// An individual simulated ECU.
        /// </summary>
        private class VehicleSimulatorEcu
        {
            /// <summary>
            /// PIDs reported as supported in the support-bitmap replies, kept apart from the value
            /// PIDs below.
            /// </summary>
            private readonly List<PIDWithResponse> supportedSaePidsWithResponseProvider;
            /// <summary>
            /// PIDs whose values are produced on request by their providers.
            /// </summary>
            private readonly List<PIDWithResponse> saePidsWithResponseProvider;

            public CommunicationProtocol OBD2Protocol { get; set; }

            public EcuId Ecu { get; set; }

            /// <summary>
            /// Each entry carries the mode it is reported under, so one list can serve several
            /// trouble-code modes.
            /// </summary>
            public TroubleCodeResponse[] TroubleCodes { get; set; }

            /// <summary>
            /// Keyed by a single byte, so a frame number or PID can have at most one stored byte
            /// array.
            /// </summary>
            public Dictionary<byte, byte[]> FreezeFrameBytes { get; set; }

            /// <summary>
            /// One raw reply per entry, kept as bytes so replies are sent exactly as stored.
            /// </summary>
            public byte[][] Mode06Bytes { get; set; }

            public byte[][] Mode08Bytes { get; set; }

            public byte[] VinBytes { get; set; }

            public byte[] InPerformanceTrackingCounterBytes { get; set; }

            public byte[] CalibrationIDBytes { get; set; }

            public byte[] CalibrationVerificationBytes { get; set; }

            public string EcuName { get; set; }
            public InfoTypeResponse[] InfoTypeResponses { get; set; }

            internal VehicleSimulatorEcu(params PIDWithResponse[] saePidsWithResponseProvider)
            {
                this.saePidsWithResponseProvider = saePidsWithResponseProvider.ToList();
                // The support-bitmap PIDs (00, 20, 40 ...) are computed from the value PIDs, each
                // also reporting whether the next range holds any.
                supportedSaePidsWithResponseProvider = new List<PIDWithResponse>();
                for (byte range = 0x00; range < 0xE0; range += 0x20)
                    supportedSaePidsWithResponseProvider.Add(new PIDWithResponse(range, new ConstantPIDValueProvider(SupportBitmap(range, this.saePidsWithResponseProvider.Select(p => p.Pid)))));
            }

            /// <summary>
            /// Four bytes: bit 7 of the first byte is PID range+1, the last bit says whether any
            /// PID above range+0x20 is supported.
            /// </summary>
            private static byte[] SupportBitmap(int range, IEnumerable<byte> numbers)
            {
                var bitmap = new byte[4];
                foreach (var number in numbers)
                {
                    var offset = number - range - 1;
                    if (offset >= 0 && offset < 32)
                        bitmap[offset / 8] |= (byte)(0x80 >> (offset % 8));
                    else if (offset >= 32)
                        bitmap[3] |= 0x01;
                }
                return bitmap;
            }

            /// <summary>
            /// The reply of this ECU to a request, or null when it has nothing to say: modes 01 and
            /// 02 answer each supported PID, 22 the same PIDs by their DIDs F4xx, 03, 07 and 0A their
            /// codes, 04 clears them, 06 its test results and 09 its information types; other modes
            /// are refused.
            /// </summary>
            internal byte[] Respond(byte[] request, DateTime now)
            {
                var mode = request[0];
                var reply = new List<byte> { (byte)(mode + 0x40) };
                switch (mode)
                {
                    case 0x01:
                        foreach (var number in request.Skip(1))
                        {
                            var pid = supportedSaePidsWithResponseProvider.Concat(saePidsWithResponseProvider).FirstOrDefault(p => p.Pid == number);
                            if (pid == null)
                                continue;
                            reply.Add(number);
                            reply.AddRange(pid.GetValue(now));
                        }
                        return reply.Count > 1 ? reply.ToArray() : null;
                    case 0x22:
                        // Read data by identifier: DIDs F400 to F4FF carry the mode 01 PIDs (SAE J1979-2).
                        var didPid = request.Length < 3 || request[1] != 0xF4 ? null : supportedSaePidsWithResponseProvider.Concat(saePidsWithResponseProvider).FirstOrDefault(p => p.Pid == request[2]);
                        if (didPid == null)
                            return null;
                        reply.AddRange(request.Skip(1).Take(2));
                        reply.AddRange(didPid.GetValue(now));
                        return reply.ToArray();
                    case 0x02:
                        // 42, the PID, the frame number and the data; only frame 0 is stored.
                        if (request.Length < 3 || request[2] != 0)
                            return null;
                        byte[] frameData;
                        if (request[1] % 0x20 == 0)
                            frameData = SupportBitmap(request[1], FreezeFrameBytes.Keys.Append((byte)0x02));
                        else if (request[1] == 0x02)
                            frameData = FreezeFrameBytes.Count == 0 ? new byte[2] : TroubleCodes.FirstOrDefault(c => c.Mode == 0x43)?.Code[..2] ?? new byte[2];
                        else if (!FreezeFrameBytes.TryGetValue(request[1], out frameData))
                            return null;
                        reply.Add(request[1]);
                        reply.Add(0);
                        reply.AddRange(frameData);
                        return reply.ToArray();
                    case 0x03:
                    case 0x07:
                    case 0x0A:
                        var codes = TroubleCodes.Where(c => c.Mode == mode + 0x40).SelectMany(c => c.Code).ToArray();
                        reply.Add((byte)(codes.Length / 2));
                        reply.AddRange(codes);
                        return reply.ToArray();
                    case 0x04:
                        TroubleCodes = Array.Empty<TroubleCodeResponse>();
                        FreezeFrameBytes = new Dictionary<byte, byte[]>();
                        return reply.ToArray();
                    case 0x06:
                        // Monitor IDs 00, 20, 40 ... give the bitmap of the supported monitors, any
                        // other the tests of that monitor.
                        if (request.Length < 2)
                            return null;
                        if (request[1] % 0x20 == 0)
                        {
                            reply.Add(request[1]);
                            reply.AddRange(SupportBitmap(request[1], Mode06Bytes.Select(test => test[0])));
                            return reply.ToArray();
                        }
                        foreach (var test in Mode06Bytes.Where(test => test[0] == request[1]))
                            reply.AddRange(test);
                        return reply.Count > 1 ? reply.ToArray() : null;
                    case 0x09:
                        var infoTypes = new Dictionary<byte, byte[]>
                        {
                            { 0x02, VinBytes },
                            { 0x04, CalibrationIDBytes },
                            { 0x06, CalibrationVerificationBytes },
                            { 0x08, InPerformanceTrackingCounterBytes },
                            { 0x0A, System.Text.Encoding.ASCII.GetBytes(EcuName) }
                        };
                        var infoType = request.Length > 1 ? request[1] : (byte)0;
                        reply.Add(infoType);
                        if (infoType == 0x00)
                        {
                            reply.AddRange(SupportBitmap(0, infoTypes.Keys));
                            return reply.ToArray();
                        }
                        if (!infoTypes.TryGetValue(infoType, out var value))
                            return null;
                        reply.Add(1);
                        reply.AddRange(value);
                        return reply.ToArray();
                    default:
                        return new byte[] { 0x7F, mode, (byte)NegativeResponseCode.ServiceNotSupported };
                }
            }
        }

        /// <summary>
        /// A PID carrying a collection of PIDValueProvider instances.
        /// Each value provider instance corresponds to a response.
        /// </summary>
        private class PIDWithResponse
        {
            /// <summary>
            /// One provider per response, so a PID can yield several replies to one request.
            /// </summary>
            private readonly PIDValueProvider[] valueProviders;
            private readonly byte pid;

            public PIDWithResponse(byte pid, params PIDValueProvider[] valueProviders)
            {
                this.pid = pid;
                this.valueProviders = valueProviders;
            }

            /// <summary>
            /// Read-only; the PID number is fixed for the life of the instance.
            /// </summary>
            public byte Pid => pid;

            public byte[] GetValue(DateTime now) => valueProviders[0].GetValue(now);
        }

        /// <summary>
        /// A singular PID value provider.
        /// Provides a single response.
        /// </summary>
        private abstract class PIDValueProvider
        {
            /// <summary>
            /// Takes the current time so time-varying providers stay deterministic for a given
            /// instant.
            /// </summary>
            public abstract byte[] GetValue(DateTime now);
        }

        /// <summary>
        /// A stored trouble code with the mode it is reported under.
        /// </summary>
        private class TroubleCodeResponse
        {
            public byte Mode { get; set; }

            public byte[] Code { get; set; }
        }

        /// <summary>
        /// A PID value provider that returns a single fixed value.
        /// </summary>
        private class ConstantPIDValueProvider : PIDValueProvider
        {
            /// <summary>
            /// Returned the same on every call regardless of the time passed in.
            /// </summary>
            private readonly byte[] values;

            public ConstantPIDValueProvider(params byte[] values)
            {
                this.values = values;
            }

            public override byte[] GetValue(DateTime now) => values;
        }

        /// <summary>
        /// A PID value provider that returns sin wave data between the two provided values.
        /// </summary>
        private class SineWavePIDValueProvider : PIDValueProvider
        {
            private readonly double frequencyHz;
            /// <summary>
            /// Lower bound of the wave; min and max define the range the scaled value stays within.
            /// </summary>
            private readonly double min;
            private readonly double max;
            /// <summary>
            /// Output width in bytes; the scaled value has to fit in this many bytes.
            /// </summary>
            private readonly int numberOfBytes;
            /// <summary>
            /// Static, so every sine provider shares one phase origin, taken when the type is first
            /// used.
            /// </summary>
            private static readonly DateTime StartTime = DateTime.UtcNow;

            public SineWavePIDValueProvider(double frequencyHz, double min, double max, int numberOfBytes)
            {
                this.frequencyHz = frequencyHz;
                this.min = min;
                this.max = max;
                this.numberOfBytes = numberOfBytes;
            }

            /// <summary>
            /// The value at that instant, big-endian in numberOfBytes bytes.
            /// </summary>
            public override byte[] GetValue(DateTime now)
            {
                var seconds = (now.ToUniversalTime() - StartTime).TotalSeconds;
                var value = (ulong)Math.Round(min + (max - min) * (Math.Sin(2 * Math.PI * frequencyHz * seconds) + 1) / 2);
                var bytes = new byte[numberOfBytes];
                for (var i = numberOfBytes - 1; i >= 0; i--, value >>= 8)
                    bytes[i] = (byte)value;
                return bytes;
            }
        }
    }
}
