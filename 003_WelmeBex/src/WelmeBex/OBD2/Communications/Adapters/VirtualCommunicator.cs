using System.Linq;
using System.Net.Sockets;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.EcuInfo;
using WelmeBex.OBD2.InfoTypes;
using WelmeBex.OBD2.InfoValues;
using WelmeBex.OBD2.OBDII;
using WelmeBex.OBD2.Parameters;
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
        /// protocol and connection flag the base class sees.
        /// </summary>
        private CommunicatorState communicatorState = new CommunicatorState();
        private readonly VehicleSimulator vehicleSimulator;
        private readonly VehicleResponseProcessor vehicleResponseProcessor;

        /// <summary>
        /// Stays zero until assigned; real adapters change test behaviour on a zero timeout, so it
        /// should be set non-zero before tests run.
        /// </summary>
        private int readTimeout;
        private int writeTimeout;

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
            private readonly PID pid;

            /// <summary>
            /// Read-only; the PID is fixed for the life of the instance.
            /// </summary>
            public PID Pid => pid;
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
        }
    }
}
