/*
 * Base for communicators that open an interface and then fill a VehicleDataCache held by the
 * connection settings. Connect stores the settings, lets the subclass open its interface through
 * ConnectInterface, and then runs FinalizeConnectionToVehicle, which reads battery voltage and the
 * supported SAE PIDs into that cache. Timeouts are only stored and returned here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2
{
	using Logging;
	using Resources;

	abstract partial class CachedCommunicator : Communicator
	{
		#region Fields

		private CachedConnectionSettings connectionSettings;

		private int readTimeout;
		private int writeTimeout;

		#endregion Fields

		#region Properties

		internal abstract void ConnectInterface(InterfaceCommunicationType interfaceCommunicationType, CachedConnectionSettings connectionSettings, CommunicationSettings communicationSettings);

		internal abstract TroubleCode[] GetTroubleCodes();

		protected CachedConnectionSettings ConnectionSettings
		{
			get
			{
				return connectionSettings;
			}
			private set
			{
				connectionSettings = value;
			}
		}

		#endregion Properties

		#region Methods
		#region OBDCommunicator Members

		internal override void EnableBypassInitializationSequence()
		{
			probeVehiclePerformed = false;
		}

		internal override void SetHeader(OBDHeader header)
		{
		}

		internal override void FinalizeConnectionToVehicle()
		{
			// Voltage is requested with the broadcast ECU id and decoded through the module
			// voltage PID's table entry before being stored in the cache.
			var batteryVoltageResult = SAEPIDsAndDecoding.PIDToInfo[PID.ModuleVoltage].DecodeInVoltage(
			SendKWP2000PIDRequest(EcuId.Broadcast, (byte)PID.ModuleVoltage));
			connectionSettings.VehicleDataCache.BatteryVoltage = batteryVoltageResult.Value;
			// Only the engine ECU is listed, and Zip stops at the shorter sequence, so just the
			// first response is used, attributed to the engine, and any further responses are
			// dropped.
			var ecus = new List<EcuId>
						{
							new EcuId((byte) EcuDevice.Engine)
						};

			var supportedSAEPIDs =
				SendKWP2000PIDRequest(EcuId.Broadcast, (byte)Mode.ReportSupportedSAEPIDs01TO20).SplitIntoEcuAndResponsePairs();
			var supportedSaePIDsWithEcus = ecus.Zip(supportedSAEPIDs, (ecu, saePIDs) => new { Ecu = ecu, SupportedSaePIDs = saePIDs }).ToList();
			foreach (var supportedSaePIDsWithEcu in supportedSaePIDsWithEcus)
			{
				// Each response is wrapped as a one-row jagged array to fit ToSAEPIDEnums; entries
				// that convert to zero are skipped rather than cached.
				var pidActiveMap = new byte[][] { supportedSaePIDsWithEcu.SupportedSaePIDs };
				foreach (var saePID in pidActiveMap.ToSAEPIDEnums())
				{
					if ((byte)saePID == 0) continue;
					connectionSettings.VehicleDataCache.AddSupportedSaePid(supportedSaePIDsWithEcu.Ecu, saePID);
				}
			}
		}
		#endregion OBDCommunicator Members

		internal override void Connect(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings,
									   CommunicationSettings communicationSettings)
		{
			if (connectionSettings == null)
			{
				throw new ArgumentNullException(nameof(connectionSettings));
			}
			// The cast throws InvalidCastException for settings of any other type; it must come
			// before FinalizeConnectionToVehicle, which writes into this object's cache.
			ConnectionSettings = (CachedConnectionSettings)connectionSettings;



			ConnectInterface(interfaceCommunicationType, ConnectionSettings, communicationSettings);

			FinalizeConnectionToVehicle();
		}

		internal override void Disconnect(bool resetScantool = true, bool isUserDisconnecting = false)
		{
			// reset runs only when resetScantool is true, but the probe flag is cleared either
			// way; Dispose calls this with the defaults, so it does reset.
			if (resetScantool)
			{
				reset();
			}

			probeVehiclePerformed = false;
		}

		internal override void ReinitializeConnection(bool fullReinitialization = false)
		{
			reset();
		}

		/// <summary>Releases the unmanaged resources used by the CachedCommunicator and optionally releases the managed resources</summary>
		public override void Dispose()
		{
			Disconnect();
		}

		protected void CheckForCommunicationError()
		{
			// The limit is strict: a count of 5 passes and 6 throws.
			if (AdapterErrorCount > 5)
			{
				throw new IOException("A communication error was reported by the adapter during this transmission.");
			}
		}
		#endregion Methods


		#region Properties

		internal override int AdapterErrorCount
		{
			get
			{
				return 0;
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

		/// <summary>
		/// Values are only stored; both read as 0 until this is called.
		/// </summary>
		internal override void SetTimeouts(int readTimeout, int writeTimeout)
		{
			this.readTimeout = readTimeout;
			this.writeTimeout = writeTimeout;
		}
		#endregion Properties
	}
}
