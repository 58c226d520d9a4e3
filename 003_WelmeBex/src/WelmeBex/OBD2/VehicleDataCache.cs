/*
 * Stores vehicle data gathered during a cached connection: decoded PID results keyed by PID
 * number, per-ECU sets of supported SAE PIDs, and write-only battery voltage, VIN and last caching
 * time.
 */
using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2
{
	class VehicleDataCache
	{
		#region Fields

		readonly Dictionary<int, PIDResult> pidResultCache = new Dictionary<int, PIDResult>();

		readonly Dictionary<EcuId, SupportedPIDs> supportedSaePids = new Dictionary<EcuId, SupportedPIDs>();
		double batteryVoltage;
		string vin;
		DateTime? lastTimePidCachedUtc;

		#endregion Fields

		#region Properties

		internal double BatteryVoltage { set { batteryVoltage = value; } }

		internal string Vin { set { vin = value; } }

		internal Dictionary<EcuId, SupportedPIDs> SupportedPids
		{
			get { return supportedSaePids; }
		}

		internal Dictionary<int, PIDResult> PidResultCache
		{
			get { return pidResultCache; }
		}

		internal DateTime? LastTimePidCachedUtc { set { lastTimePidCachedUtc = value; } }

		#endregion Properties

		#region Methods

		internal void SetPidResult(PID pid, PIDResult pidResult)
		{
			// Indexer assignment replaces any earlier result for the same PID instead of throwing
			// on a duplicate key.
			pidResultCache[(int)pid] = pidResult;
		}

		internal void AddSupportedSaePid(EcuId ecu, SAEPID pid)
		{
			SupportedPIDs supportedPidsForEcu;
			// Creates the ECU's set on first use, so callers need not register an ECU before
			// adding its PIDs.
			if (!supportedSaePids.TryGetValue(ecu, out supportedPidsForEcu))
			{
				supportedPidsForEcu = new SupportedPIDs();
				supportedSaePids[ecu] = supportedPidsForEcu;
			}

			supportedPidsForEcu.Add(pid);
		}

		#endregion Methods
	}
}
