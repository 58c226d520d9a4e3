using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using WelmeBex.Resources;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Base class for PIDs whose values are calculated from other PIDs.
	/// </summary>
	public abstract class CalculatedPID : PID
	{
		/// <summary>
		/// These are static, so every calculated PID shares one scan tool and one settings object
		/// set by Initialize.
		/// </summary>
		protected static ScanTool scantool;
		protected static CalculatedPIDSettings settings;

		/// <summary>
		/// Stored so that a new connection can be detected and stale state reset.
		/// </summary>
		int lastConnectionId;

		protected abstract void Reset ();

		public abstract PID[] GetRequiredPIDs ();

		protected abstract PIDResponse AddPIDResponseCore (PIDResponse pidResponse);

		public override string Description { get; protected set; }
		public override string ShortDescription { get; }
		public override PIDType PIDType { get; }

		/// <summary>
		/// Must be called before any calculated PID is used, because CheckInitialized guards
		/// against missing scan tool and settings.
		/// </summary>
		public static void Initialize (ScanTool scantool, CalculatedPIDSettings settings)
		{
		}

		protected static void CheckInitialized ()
		{
		}

		protected void CheckConnectionId ()
		{
		}
	}

	#region CalculatedPIDs

	public class CalculatedPIDs
	{
		private IntakeManifoldPressureCalculatedPID intakeManifoldPressure;
		private MassAirflowRateCalculatedPID massAirflowRate;
		private BoostCalculatedPID boost;
		private AccelerationCalculatedPID acceleration;
		private AverageAccelerationCalculatedPID averageAcceleration;
		private EnginePowerCalculatedPID enginePower;
		private EngineTorqueCalculatedPID engineTorque;
		private AirToFuelRatioCommandedCalculatedPID afRatioCommanded;
		private AirToFuelRatioActualCalculatedPID afRatioActual;
		private FuelRemainingCalculatedPID fuelRemaining;
		private DistanceToEmptyCalculatedPID distanceToEmpty;

		internal CalculatedPIDs ()
		{
			// Intake manifold pressure and mass airflow are created here but never marked
			// supported, and they are left out of All.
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

			boost.IsSupported = true;
			acceleration.IsSupported = true;
			averageAcceleration.IsSupported = true;
			enginePower.IsSupported = true;
			engineTorque.IsSupported = true;
			afRatioActual.IsSupported = true;
			afRatioCommanded.IsSupported = true;
			fuelRemaining.IsSupported = true;
			distanceToEmpty.IsSupported = true;


			// Lists only the nine PIDs marked supported above; the two helper PIDs are not in it.
			All = new CalculatedPID[] { 
				boost,
				acceleration,
				averageAcceleration,
				enginePower,
				engineTorque,
				afRatioActual,
				afRatioCommanded,
				fuelRemaining,
				distanceToEmpty
			};
		}

		public IntakeManifoldPressureCalculatedPID IntakeManifoldPressure { get; }
		public MassAirflowRateCalculatedPID MassAirflowRate { get; }
		public BoostCalculatedPID Boost { get; }
		public AccelerationCalculatedPID Acceleration { get; }
		public AverageAccelerationCalculatedPID AverageAcceleration { get; }
		public EnginePowerCalculatedPID EnginePower { get; }
		public EngineTorqueCalculatedPID EngineTorque { get; }

		/// <summary>
		/// Commanded AF-Ratio
		/// </summary>
		public AirToFuelRatioCommandedCalculatedPID AFRatioCommanded { get; }

		/// <summary>
		/// Actual AF-Ratio as reported by the oxygen sensors
		/// </summary>
		public AirToFuelRatioActualCalculatedPID AFRatioActual { get; }

		public FuelRemainingCalculatedPID FuelRemaining { get; }
		/// <summary>
		/// Private, unlike its neighbours, so distance to empty is reached only through All.
		/// </summary>
		private DistanceToEmptyCalculatedPID DistanceToEmpty { get; }

		public CalculatedPID[] All { get; }
	}
	#endregion

	/// <summary>
	/// Settings specific to calculated PIDs
	/// </summary>
	public class CalculatedPIDSettings
	{
		/// <summary>
		/// Engine displacement and volumetric efficiency are used to estimate airflow, and tank
		/// capacity to estimate fuel left.
		/// </summary>
		double engineDisplacement;
		double volumetricEfficiency;
		double fuelTankCapacity;
		PowerAndTorqueCalculationSettings powerAndTorqueSettings;

		public CalculatedPIDSettings (double engineDisplacement, double volumetricEfficiency, double fuelTankCapacity,
			PowerAndTorqueCalculationSettings powerAndTorqueSettings)
		{
		}

		public double EngineDisplacement { get; private set; }
		public double VolumetricEfficiency { get; private set; }
		public double FuelTankCapacity { get; private set; }
		public PowerAndTorqueCalculationSettings PowerAndTorqueSettings { get; private set; }
	}

	public partial class IntakeManifoldPressureCalculatedPID : CalculatedPID
	{
		/// <summary>
		/// With R = 8.314 and 28.97 g/mol for air, the ideal gas law gives air density from
		/// pressure and temperature.
		/// </summary>
		const double R = 8.314;         //  universal gas constant, J/(mol·K)
		const double MolecularMass = 28.97;     //  grams / mol

		Dictionary<PID, double> responseTable;
		object syncLock;

		protected override void Reset ()
		{
			// The response table may be written by one thread while another clears it, so both
			// sides lock.
			lock (syncLock) {
				responseTable.Clear ();
			}
		}
	}

	public partial class MassAirflowRateCalculatedPID : CalculatedPID
	{
		const double R = 8.314;					//  universal gas constant, J/(mol·K)
		const double MolecularMass = 28.97;		//	grams / mol

		Dictionary<PID, double> responseTable;
		object syncLock;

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
		/// Used as the baseline when no barometric reading is available, so boost is manifold
		/// pressure minus 100 kPa.
		/// </summary>
		const double NominalBarometricPressurekPa = 100.0;

		double barometricPressure;
		double? intakeManifoldPressure;
		IntakeManifoldPressure87Helper intakeManifoldPressure87Helper;
		BoostCalculationMethod calculationMethod;

		public BoostCalculationMethod CalculationMethod { get; }

		protected override void Reset ()
		{
		}

		/// <summary>
		/// Tracks the two manifold pressure sensors, A and B, separately, along with whether each
		/// one is supported.
		/// </summary>
		private class IntakeManifoldPressure87Helper
		{
			bool pressureASupported;
			bool pressureBSupported;
			double? pressureAValue;
			double? pressureBValue;
		}

		public enum BoostCalculationMethod
		{
			/// <summary>
			/// Unknown means no method has been picked yet, while None means boost cannot be worked
			/// out at all.
			/// </summary>
			Unknown = 0,
			None = 1,
			IntakeManifoldPressure = 2,
			MassAirflow = 3,
			IntakeManifoldPressure87 = 4,
		}
	}

	public partial class AccelerationCalculatedPID : CalculatedPID
	{
		/// <summary>
		/// The previous speed sample with its time; acceleration is found from the change between
		/// two samples.
		/// </summary>
		Tuple<DateTime, double> lastValue;

		FIRFilter _filter;
		FIRFilter Filter { get; }
		protected virtual int NumberOfFilterTaps { get; }

		protected override void Reset ()
		{
		}
	}

	public class AverageAccelerationCalculatedPID : AccelerationCalculatedPID
	{
		/// <summary>
		/// Uses a different tap count from AccelerationCalculatedPID, so its result is smoothed
		/// over a different number of samples.
		/// </summary>
		protected override int NumberOfFilterTaps { get; }
	}

	public partial class EnginePowerCalculatedPID : CalculatedPID
	{
		protected override void Reset ()
		{
		}
	}

	public partial class EngineTorqueCalculatedPID : CalculatedPID
	{
		/// <summary>
		/// Converts kW to W; torque in N·m is power in W divided by angular speed in rad/s.
		/// </summary>
		const double WattsPerKilowatt = 1000.0;

		Dictionary<PID, double> responseTable;
		object syncLock;

		protected override void Reset ()
		{
		}
	}

	public partial class AirToFuelRatioActualCalculatedPID : AirToFuelRatioCalculatedPID
	{
		PID lambaPid;

		protected override void Reset()
		{
		}
	}

	public abstract class AirToFuelRatioCalculatedPID : CalculatedPID
	{
		/// <summary>
		/// Lambda times this ratio gives the air/fuel ratio; for example, lambda 1.0 with 14.7
		/// gives 14.7.
		/// </summary>
		double StoichiometricRatio { get; }

		protected override void Reset()
		{
		}
	}

	public partial class FuelRemainingCalculatedPID : CalculatedPID
	{
		protected override void Reset()
		{
		}
	}

	public partial class DistanceToEmptyCalculatedPID : CalculatedPID
	{
		/// <summary>
		/// Remembers the last economy reading so a range can still be given when a new sample is
		/// missing.
		/// </summary>
		double? lastFuelEconomyKmPerLiter;

		protected override void Reset()
		{
		}
	}
}
