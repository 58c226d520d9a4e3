/*
 * Calculated PIDs share one scan tool and one settings object, which Initialize stores in static
 * fields. Call Initialize before any calculated PID runs. CheckConnectionId compares the scan
 * tool's connection id with the last one seen and calls the subclass's Reset whenever it changes,
 * so state kept per connection starts over. CalculatedPIDs builds one instance of each calculated
 * PID.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using WelmeBex.Resources;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// Base class for PIDs whose values are calculated from other PIDs.
	/// </summary>
	public abstract partial class CalculatedPID
	{
		/// <summary>
		/// These are static, so every calculated PID sees the same scan tool and settings, and a
		/// second Initialize call replaces them for all of them.
		/// </summary>
		protected static ScanTool scantool;
		protected static CalculatedPIDSettings settings;

		public static void Initialize (ScanTool scantool, CalculatedPIDSettings settings)
		{
			CalculatedPID.scantool = scantool;
			CalculatedPID.settings = settings;
		}

		protected static void CheckInitialized ()
		{
			// Throws InvalidOperationException if Initialize was never called or was given a null
			// argument.
			if (scantool == null || settings == null)
			{
				throw new InvalidOperationException("CalculatedPID.Initialize must be called before calculated PIDs are used.");
			}
		}

		/// <summary>
		/// Reads scantool with no null check, so this needs Initialize to have run first.
		/// </summary>
		protected void CheckConnectionId ()
		{
			// A new connection starts the calculation over.
			if (scantool.Status.ConnectionId != lastConnectionId)
			{
				// The new id is stored before Reset runs, so each change of connection resets the
				// PID only once.
				lastConnectionId = scantool.Status.ConnectionId;
				Reset ();
			}
		}
	}

	#region CalculatedPIDs

	public partial class CalculatedPIDs
	{
		internal CalculatedPIDs ()
		{
			intakeManifoldPressure = new IntakeManifoldPressureCalculatedPID ();
			massAirflowRate = new MassAirflowRateCalculatedPID ();
			boost = new BoostCalculatedPID ();
			acceleration = new AccelerationCalculatedPID ();
			averageAcceleration = new AverageAccelerationCalculatedPID ();
			enginePower = new EnginePowerCalculatedPID ();
			engineTorque = new EngineTorqueCalculatedPID ();
			afRatioCommanded = new AirToFuelRatioCommandedCalculatedPID ();
			afRatioActual = new AirToFuelRatioActualCalculatedPID ();
			fuelRemaining = new FuelRemainingCalculatedPID ();
			distanceToEmpty = new DistanceToEmptyCalculatedPID ();
			hybridEVBatteryPower = new HybridEVBatteryPowerCalculatedPID ();

			// Intake manifold pressure, mass airflow rate and hybrid EV battery power are not
			// marked here and keep their default support flag.
			boost.IsSupported = true;
			acceleration.IsSupported = true;
			averageAcceleration.IsSupported = true;
			enginePower.IsSupported = true;
			engineTorque.IsSupported = true;
			afRatioActual.IsSupported = true;
			afRatioCommanded.IsSupported = true;
			fuelRemaining.IsSupported = true;
			distanceToEmpty.IsSupported = true;

		}
	}
	#endregion

	/// <summary>
	/// Settings specific to calculated PIDs
	/// </summary>
	public partial class CalculatedPIDSettings
	{
		public CalculatedPIDSettings (double engineDisplacement, double volumetricEfficiency, double fuelTankCapacity,
			PowerAndTorqueCalculationSettings powerAndTorqueSettings)
		{
			// The four values are stored as given, with no check or unit conversion.
			this.engineDisplacementLiters = engineDisplacement;
			this.volumetricEfficiencyRatio = volumetricEfficiency;
			this.fuelTankCapacityGallons = fuelTankCapacity;
			this.powerAndTorqueSettings = powerAndTorqueSettings;
		}
	}

	public partial class IntakeManifoldPressureCalculatedPID : CalculatedPID
	{
		const double R = 8.314;         //  universal gas constant, J/(mol·K)
		const double MolecularMass = 28.97;     //  grams / mol

		Dictionary<PID, double> responseTable = new Dictionary<PID, double>();
		object syncLock = new object();

		/// <summary>
		/// Clears the table under syncLock, the same lock object this class keeps beside
		/// responseTable.
		/// </summary>
		protected override void Reset ()
		{
			lock (syncLock) {
				responseTable.Clear ();
			}
		}
	}

	public partial class MassAirflowRateCalculatedPID : CalculatedPID
	{
		const double R = 8.314;					//  universal gas constant, J/(mol·K)
		const double MolecularMass = 28.97;		//	grams / mol

		Dictionary<PID, double> responseTable = new Dictionary<PID, double>();
		object syncLock = new object();

		protected override void Reset()
		{
			lock (syncLock) {
				responseTable.Clear ();
			}
		}
	}

	public partial class BoostCalculatedPID : CalculatedPID
	{
		/// <summary>
		/// Clears everything boost gathered on the last connection. The calculation method goes
		/// back to Unknown, so it can be chosen again.
		/// </summary>
		protected override void Reset ()
		{
			barometricPressure = 0;
			intakeManifoldPressure = null;
			intakeManifoldPressure87Helper.Reset ();
			calculationMethod = BoostCalculationMethod.Unknown;
		}
	}

	public partial class AccelerationCalculatedPID : CalculatedPID
	{
		/// <summary>
		/// Dropping the filter means the next connection starts with a new one, not the old
		/// history.
		/// </summary>
		protected override void Reset ()
		{
			lastValue = default;
			_filter = null;
		}
	}

	public partial class EnginePowerCalculatedPID : CalculatedPID
	{
		internal EnginePowerCalculatedPID ()
			: base (WelmeBex.Resources.General.Strings.EnginePowerText, UnitCategory.Power, new UnitedBounds (new Bounds (0, 1000)))
		{
		}

		/// <summary>
		/// Nothing to clear, because engine power keeps no state between responses.
		/// </summary>
		protected override void Reset ()
		{
		}

		public override PID[] GetRequiredPIDs () => new PID[] { PID.SAE.MassAirFlowRate };

		/// <summary>
		/// Each mass air flow response becomes an engine power response with the same time.
		/// </summary>
		protected override PIDResponse AddPIDResponseCore (PIDResponse pidResponse)
		{
			return new PIDResponse (this, pidResponse.Time, Kilowatts (pidResponse.ValueMetric));
		}

		/// <summary>
		/// The power that the fuel burnt with this air flow gives, by the brake specific fuel
		/// consumption: fuel lb/hr = air g/s / stoichiometric ratio * 3600 / 453.59237, and hp =
		/// fuel lb/hr / BSFC.
		/// </summary>
		internal static double Kilowatts (double massAirFlowGramsPerSecond)
		{
			PowerAndTorqueCalculationSettings powerSettings = settings.PowerAndTorqueSettings;
			double fuelPoundsPerHour = massAirFlowGramsPerSecond / powerSettings.VehicleFuelType.StoichiometricRatio * 3600 / 453.59237;
			// Worked example: 100 g/s of air with a stoichiometric ratio of 14.7 gives 53.99 lb/hr
			// of fuel. With a BSFC of 0.5 that is 107.98 hp, and 107.98 × 0.745699872 (kW per hp)
			// is about 80.5 kW. Settings must not be null here.
			return fuelPoundsPerHour / powerSettings.BrakeSpecificFuelConsumption * 0.745699872;
		}
	}

	public partial class EngineTorqueCalculatedPID : CalculatedPID
	{
		protected override void Reset ()
		{
			lock (syncLock) {
				responseTable.Clear ();
			}
		}
	}

	public partial class AirToFuelRatioActualCalculatedPID : AirToFuelRatioCalculatedPID
	{
		/// <summary>
		/// The actual air-to-fuel ratio keeps no state to clear.
		/// </summary>
		protected override void Reset()
		{
		}
	}

	public partial class FuelRemainingCalculatedPID : CalculatedPID
	{
		protected override void Reset()
		{
			// Restarts the fuel level smoothing, so readings from the last connection are not
			// averaged in.
			Filter.Reset ();
		}
	}

	public partial class DistanceToEmptyCalculatedPID : CalculatedPID
	{
		protected override void Reset()
		{
			// Forgetting the last fuel economy means the distance to empty is not figured from the
			// last connection's value.
			lastFuelEconomyKmPerLiter = null;
		}
	}
}
