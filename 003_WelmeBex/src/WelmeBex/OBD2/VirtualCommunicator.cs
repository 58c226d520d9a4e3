/*
 * Simulates an OBD adapter and vehicle without hardware. Connect accepts only the virtual
 * interface type, creates a CommunicatorState and a VehicleSimulator loaded with PID value
 * providers and canned response bytes, then marks both connected through
 * FinalizeConnectionToVehicle. Other members guard on that state: some need only a prior Connect,
 * others also need the vehicle flag. Disconnect drops the state so Connect can run again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2
{
	using Logging;
	using ExternalAccessory;
	using Foundation;
	using Resources;


	class VirtualCommunicator : Communicator
	{
		#region Fields

		/// <summary>
		/// Set by Connect and cleared by Disconnect; the guard methods and Connect's repeat check
		/// test it for null.
		/// </summary>
		CommunicatorState communicatorState;
		/// <summary>
		/// Holds the simulated vehicle's data and protocol; it has setters only, so the
		/// communicator feeds it but reads nothing back from it.
		/// </summary>
		VehicleSimulator vehicleSimulator;
		int readTimeout;
		int writeTimeout;

		#endregion Fields

		#region Properties

		internal override string AdapterName
		{
			get
			{
				// Throws InvalidOperationException before Connect or after Disconnect, so the name
				// is readable only while connected.
				throwOnCommunicatorNotConnected();
				return Resources.Strings.OBDCommunicatorInterfaceBLEVirtual;
			}
		}

		internal override int ReadTimeout
		{
			get { return readTimeout; }
		}

		internal override int WriteTimeout
		{
			get { return writeTimeout; }
		}

		internal override int AdapterErrorCount
		{
			get { return 0; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Checks only that Connect has run; it does not look at the vehicle flag.
		/// </summary>
		void throwOnCommunicatorNotConnected()
		{
			if (communicatorState == null)
			{
				throw new InvalidOperationException("Run Connect before calling this method.");
			}
		}

		#endregion Methods

		#region OBDCommunicator Members

		/// <summary>
		/// The communicator check runs first so a missing state raises its own message instead of a
		/// NullReferenceException when IsConnected is read.
		/// </summary>
		void throwOnVehicleNotConnected()
		{
			throwOnCommunicatorNotConnected();

			if (!communicatorState.IsConnected)
			{
				throw new InvalidOperationException("Vehicle is not connected, run vehicle.Connect first.");
			}
		}

		internal override void SetTimeouts(int readTimeout, int writeTimeout)
		{
			// Unlike the protocol and header setters, timeouts need the vehicle flag too; since
			// Connect ends by setting it, this passes any time after a successful Connect.
			throwOnVehicleNotConnected();

			this.readTimeout = readTimeout;
			this.writeTimeout = writeTimeout;
		}

		internal override void SetObdProtocol(CommunicationProtocol obdProtocol)
		{
			throwOnCommunicatorNotConnected();

			// The protocol is written to both objects so the state and the simulator agree.
			communicatorState.OBD2Protocol = obdProtocol;

			vehicleSimulator.OBD2Protocol = obdProtocol;
		}

		internal override void EnableBypassInitializationSequence()
		{
			probeVehiclePerformed = false;
		}

		internal override void SetHeader(OBDHeader header)
		{
			throwOnCommunicatorNotConnected();

			communicatorState.Header = header;
		}

		/// <summary>
		/// Sets the vehicle flag on both the state and the simulator; Connect calls this last,
		/// after the simulator exists, since on a first connect an earlier call would dereference a
		/// null simulator.
		/// </summary>
		internal override void FinalizeConnectionToVehicle()
		{
			throwOnCommunicatorNotConnected();
			communicatorState.IsConnected = true;

			vehicleSimulator.IsConnected = true;

		}

		internal override void Connect(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings,
									   CommunicationSettings communicationSettings)
		{
			// A second Connect without Disconnect throws, because the state object is still
			// present.
			if (communicatorState != null)
			{
				throw new InvalidOperationException("Disconnect before calling connect again.");
			}

			// Any other interface type is refused before any state is created, so a failed call
			// leaves the communicator disconnected.
			if (interfaceCommunicationType != InterfaceCommunicationType.Virtual)
			{
				throw new InvalidOperationException("Virtual communicator does not support any communication except virtual.");
			}

			communicatorState = new CommunicatorState();
			// Each entry pairs a PID with a value provider; sine providers are given frequencyHz,
			// min, max and numberOfBytes in that order, so EngineRPM is configured for 10 Hz
			// between 700 and 3200 in 2 bytes, and IntakeAirTemperature for 0.5 Hz between -40 and
			// 50 in 1 byte.
			vehicleSimulator = new VehicleSimulator(
				new PIDWithResponse(PID.MILStatus, new ConstantPIDValueProvider(new byte[] { 0x00, 0x00 })),
				new PIDWithResponse(PID.EngineRPM, new SineWavePIDValueProvider(10, 700, 3200, 2)),
				new PIDWithResponse(PID.VehicleSpeed, new SineWavePIDValueProvider(10, 0, 20, 1)),
				new PIDWithResponse(PID.ThrottlePosition, new SineWavePIDValueProvider(0.5, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor1WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor2WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor3WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor4WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor5WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor6WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor7WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.O2WRSensor8WRLambdaCurrent, new SineWavePIDValueProvider(0.1, 30, 90, 1)),
				new PIDWithResponse(PID.EngineCoolantTemperature, new SineWavePIDValueProvider(0.5, 30, 90, 1)),
				new PIDWithResponse(PID.IntakeAirTemperature, new SineWavePIDValueProvider(0.5, -40, 50, 1)),
				new PIDWithResponse(PID.ModuleVoltage, new SineWavePIDValueProvider(1, 12000, 16000, 2)),
				new PIDWithResponse(PID.CommandedEquivalenceRatioLambdaCurrent, new SineWavePIDValueProvider(0.01, 30, 80, 1)),
				new PIDWithResponse(PID.FuelTankLevelInput, new SineWavePIDValueProvider(0.01, 0.4, 0.8, 1)),
				new PIDWithResponse(PID.AbsoluteThrottlePositionB, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
				new PIDWithResponse(PID.AbsoluteThrottlePositionC, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
				new PIDWithResponse(PID.AbsoluteThrottlePositionD, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
				new PIDWithResponse(PID.AbsoluteThrottlePositionE, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
				new PIDWithResponse(PID.AbsoluteThrottlePositionF, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
				new PIDWithResponse(PID.AbsoluteThrottlePositionG, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
				new PIDWithResponse(PID.AbsoluteThrottlePositionH, new SineWavePIDValueProvider(0.5, 30, 100, 1)),
				new PIDWithResponse(PID.FreezeDTC, new ConstantPIDValueProvider(new byte[] { 0xff, 0xff })),
				new PIDWithResponse(PID.VINMessageCount, new ConstantPIDValueProvider(new byte[] { 0xfe })));

			vehicleSimulator.Ecu = new EcuId(0x11);
			// Two canned trouble code responses with different mode bytes and codes of four and
			// three bytes.
			vehicleSimulator.TroubleCodes = new[] { new TroubleCodeResponse() { Code = new byte[] { 0x0a, 0xaa, 0x0b, 0xbb }, Mode = 0x47 },
				new TroubleCodeResponse() { Code = new byte[] { 0x01, 0x11, 0x0b }, Mode = 0x43 } };

			// Freeze frame data keyed by a one-byte id; some keys map to null instead of an array,
			// so anything reading this table must allow null values.
			vehicleSimulator.FreezeFrameBytes = new Dictionary<byte, byte[]>
			{
				{ 0x00, new byte[]{ 0x00, 0x00, 0x00 } },
				{ 0x01, new byte[]{ 0xff, 0xff } },
				{ 0x05, new byte[]{ 0xdc, 0xdc, 0xdc, 0xdc, 0xdc} },
				{ 0x07, new byte[]{ 0x33, 0x33, 0x33, 0x33 } },
				{ 0x13, new byte[]{ 0x66, 0x66 } },
				{ 0x15, new byte[]{ 0x55, 0x55, 0x55, 0x55 } },
				{ 0x20, new byte[]{ 0xee, 0x0d, 0xcd } },
				{ 0x23, null },
				{ 0x2f, new byte[]{ 0xab } },
				{ 0x30, new byte[]{ 0x03 } },
				{ 0x31, new byte[]{ 0x00, 0x77 } },
				{ 0x33, new byte[]{ 0xbb } },
				{ 0x34, new byte[]{ 0x18, 0x00 } },
				{ 0x42, new byte[]{ 0x34, 0x12 } },
				{ 0x43, new byte[]{ 0xff, 0xff, 0xff, 0xff} },
				{ 0x44, new byte[]{ 0xee, 0xee} },
				{ 0x45, new byte[]{ 0xee} },
				{ 0x4d, new byte[]{ 0xee, 0x00} },
				{ 0x5c, new byte[]{ 0xdd} },
				{ 0x78, null},
				{ 0x7f, null }
			};

			vehicleSimulator.Mode06Bytes = new[]
				{ new byte[]{ 0x01, 0x47 }, new byte[]{ 0x02, 0x00 }, new byte[]{ 0x03, 0x00, 0x00, 0x00 }, new byte[]{ 0x04, 0x47 }, new byte[]{ 0xff } };

			vehicleSimulator.VinBytes = new[] { (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'V', (byte)'I', (byte)'N' };

			vehicleSimulator.InPerformanceTrackingCounterBytes = new byte[] { 1, 2, 3 };

			vehicleSimulator.CalibrationIDBytes = new byte[] { 0x49, 0x44, 0x00, 0x00 };

			vehicleSimulator.CalibrationVerificationBytes = new byte[] { 0x64, 0x00, 0x00, 0x00 };

			FinalizeConnectionToVehicle();
		}

		internal override void Disconnect(bool resetScantool = true, bool isUserDisconnecting = false)
		{
			// Only the state is dropped; the simulator and the timeouts keep their values until
			// the next Connect replaces the simulator or SetTimeouts changes them.
			communicatorState = null;
			probeVehiclePerformed = false;
		}

		internal override void CancelConnect() { }

		internal override void ReinitializeConnection(bool fullReinitialization = false) { }

		/// <summary>Releases the unmanaged resources used by the VirtualCommunicator and optionally releases the managed resources</summary>
		public override void Dispose() { }

		#endregion OBDCommunicator Members

		#region Nested Types

		#region Nested type: CommunicatorState

		/// <summary>
		/// Tracks the connection's protocol, header and vehicle flag; only IsConnected can be read
		/// back, the other two are write-only.
		/// </summary>
		class CommunicatorState
		{
			CommunicationProtocol obd2Protocol;
			OBDHeader header;
			bool isConnected;

			#region Properties

			public CommunicationProtocol OBD2Protocol
			{
				set { obd2Protocol = value; }
			}

			public OBDHeader Header
			{
				set { header = value; }
			}

			public bool IsConnected
			{
				get { return isConnected; }
				set { isConnected = value; }
			}

			#endregion Properties
		}

		#endregion Nested Types

		#region Nested type: VehicleSimulator

		/// <summary>
		/// Holds the canned data the virtual vehicle serves; every property is write-only and is
		/// set by the enclosing communicator.
		/// </summary>
		class VehicleSimulator
		{
			readonly List<PIDWithResponse> supportedSaePidsWithResponseProvider;
			readonly List<PIDWithResponse> saePidsWithResponseProvider;
			CommunicationProtocol obd2Protocol;
			bool isConnected;
			EcuId ecu;
			TroubleCodeResponse[] troubleCodes;
			Dictionary<byte, byte[]> freezeFrameBytes;
			byte[][] mode06Bytes;
			byte[] vinBytes;
			byte[] inPerformanceTrackingCounterBytes;
			byte[] calibrationIDBytes;
			byte[] calibrationVerificationBytes;
			#region Constructors

			/// <summary>
			/// Keeps two lists of the given entries: one as passed, and one extended with two
			/// supported-PID entries whose constant values are masks built from the PIDs it holds.
			/// </summary>
			public VehicleSimulator(params PIDWithResponse[] saePidsWithResponseProvider)
			{
				this.saePidsWithResponseProvider = saePidsWithResponseProvider.ToList();
				// ToList gives each list its own copy, so the additions below change only the
				// supported list.
				this.supportedSaePidsWithResponseProvider = saePidsWithResponseProvider.ToList();
				// The mode-one mask covers every PID passed in, because it is computed before
				// either mask entry has been added.
				supportedSaePidsWithResponseProvider.Add(new PIDWithResponse(PID.ModeOnePIDsBeingSupported,
																  new ConstantPIDValueProvider(supportedSaePidsWithResponseProvider.CreatePidMask().ToByteArrayOrderReversed())));
				// This mask is built from the list after the mode-one entry was added, skipping
				// calibration-related PIDs, so the mode-one entry counts unless it is itself
				// calibration related.
				supportedSaePidsWithResponseProvider.Add(new PIDWithResponse(PID.ModeNinePIDsBeingSupported,
																  new ConstantPIDValueProvider(
																  supportedSaePidsWithResponseProvider.Where(x => !x.Pid.IsCalibrationRelated).CreatePidMask().ToByteArrayOrderReversed())));
			}
			#endregion Constructors

			#region Properties

			public CommunicationProtocol OBD2Protocol { set { obd2Protocol = value; } }

			public bool IsConnected { set { isConnected = value; } }

			public EcuId Ecu { set { ecu = value; } }

			public TroubleCodeResponse[] TroubleCodes
			{
				set { troubleCodes = value; }
			}

			public Dictionary<byte, byte[]> FreezeFrameBytes
			{
				set { freezeFrameBytes = value; }
			}

			public byte[][] Mode06Bytes
			{
				set { mode06Bytes = value; }
			}

			public byte[] VinBytes
			{
				set { vinBytes = value; }
			}

			public byte[] InPerformanceTrackingCounterBytes
			{
				set { inPerformanceTrackingCounterBytes = value; }
			}

			public byte[] CalibrationIDBytes
			{
				set { calibrationIDBytes = value; }
			}

			public byte[] CalibrationVerificationBytes
			{
				set { calibrationVerificationBytes = value; }
			}

			#endregion Properties

		}

		#endregion Nested Types

		#region Nested type: PIDWithResponse

		/// <summary>
		/// Pairs a PID with its value providers; the providers array is kept as passed and may be
		/// empty, since it is a params argument.
		/// </summary>
		class PIDWithResponse
		{
			readonly PIDValueProvider[] valueProviders;

			#region Constructors

			public PIDWithResponse(PID pid, params PIDValueProvider[] valueProviders)
			{
				Pid = pid;
				this.valueProviders = valueProviders;
			}

			#endregion Constructors

			#region Properties

			public PID Pid { get; private set; }

			#endregion Properties
		}

		#endregion Nested Types

		#region Nested type: PIDValueProvider

		abstract class PIDValueProvider
		{
			#region Methods

			public abstract byte[] GetValue(DateTime time);

			#endregion Methods
		}

		#endregion Nested Types

		#region Nested type: ConstantPIDValueProvider

		class ConstantPIDValueProvider : PIDValueProvider
		{
			readonly byte[] values;

			#region Constructors

			public ConstantPIDValueProvider(params byte[] values)
			{
				this.values = values;
			}

			#endregion Constructors
		}

		#endregion Nested Types

		#region Nested type: SineWavePIDValueProvider

		class SineWavePIDValueProvider : PIDValueProvider
		{
			readonly double frequencyHz;
			readonly double min;
			readonly double max;
			readonly int numberOfBytes;
			/// <summary>
			/// StartTime is static, so each new sine provider resets the start time shared by all
			/// instances; after Connect builds its list, it holds the time the last sine provider
			/// was constructed.
			/// </summary>
			static DateTime StartTime;

			#region Constructors

			public SineWavePIDValueProvider(double frequencyHz, double min, double max, int numberOfBytes)
			{
				this.frequencyHz = frequencyHz;
				this.min = min;
				this.max = max;
				this.numberOfBytes = numberOfBytes;

				StartTime = DateTime.UtcNow;
			}

			#endregion Constructors
		}

		#endregion Nested Types

		#region Nested type: TroubleCodeResponse

		class TroubleCodeResponse
		{
			#region Properties

			/// <summary>
			/// Getters are private, so the mode and code can be assigned from outside but read only
			/// inside this class.
			/// </summary>
			public byte Mode { private get; set; }
			public byte[] Code { private get; set; }

			#endregion Properties
		}

		#endregion Nested Types

		#endregion Nested Types
	}
}
