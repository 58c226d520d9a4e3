/*
 * Works out boost as intake manifold pressure minus barometric pressure, both in kPa. Barometric
 * readings are only stored. Manifold readings come either from the single manifold pressure PID or
 * from the A and B sensor PIDs, and the single PID takes over once it has been seen. Each accepted
 * manifold reading yields a response, and the nominal barometric pressure stands in until a
 * positive barometric reading arrives.
 */
namespace WelmeBex.OBD2.Parameters;


using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System.Reflection;
using WelmeBex.Resources.General;

public partial class BoostCalculatedPID : CalculatedPID
{
    /// <summary>
    /// The nominal barometric pressure, converted from inHg to kPa.
    /// </summary>
    private static readonly double NominalBarometricPressurekPa = MeasurementConversions.InHgToKPaFactor * SAEPIDs.SAEUnitbarometricPressure.NominalBarometricPressureInHg;
    /// <summary>
    /// Zero until a barometric response arrives. A zero or negative reading also falls back to the
    /// nominal value.
    /// </summary>
    private double barometricPressure;
    /// <summary>
    /// Null until a manifold value is known. With both A and B sensors seen, it stays null until
    /// both hold values.
    /// </summary>
    private double? intakeManifoldPressure;
    private IntakeManifoldPressure87Helper intakeManifoldPressure87Helper;
    /// <summary>
    /// Unknown until the first manifold reading sets it.
    /// </summary>
    private BoostCalculationMethod calculationMethod;

    public BoostCalculationMethod CalculationMethod => this.calculationMethod;

    internal BoostCalculatedPID()
        : base(Strings.BoostText, UnitCategory.Boost, new UnitedBounds(new Bounds(-100, 255)))
    {
        this.intakeManifoldPressure87Helper = new IntakeManifoldPressure87Helper();
    }

    public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.IntakeManifoldPressure, PID.SAE.BarometricPressure, PID.SAE.IntakeManifoldAbsolutePressureA, PID.SAE.IntakeManifoldAbsolutePressureB };

    /// <summary>
    /// Boost is the manifold pressure over the barometric pressure (the nominal one until the
    /// vehicle gives it); PID 0B is used when the vehicle has it, else the sensors of PID 87.
    /// </summary>
    protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
    {
        PID pid = pidResponse.PID;
        if (pid == PID.SAE.BarometricPressure)
        {
            this.barometricPressure = pidResponse.ValueMetric;
            return null;
        }
        if (pid == PID.SAE.IntakeManifoldPressure)
        {
            this.calculationMethod = BoostCalculationMethod.IntakeManifoldPressure;
            this.intakeManifoldPressure = pidResponse.ValueMetric;
        }
        else if (pid == PID.SAE.IntakeManifoldAbsolutePressureA || pid == PID.SAE.IntakeManifoldAbsolutePressureB)
        {
            // Once the single manifold PID has been seen, A/B sensor readings are dropped, so the
            // two sources do not alternate.
            if (this.calculationMethod == BoostCalculationMethod.IntakeManifoldPressure)
            {
                return null;
            }
            this.calculationMethod = BoostCalculationMethod.IntakeManifoldPressure87;
            this.intakeManifoldPressure = this.intakeManifoldPressure87Helper.Add(pid == PID.SAE.IntakeManifoldAbsolutePressureA, pidResponse.ValueMetric);
        }
        else
        {
            return null;
        }
        // Example: a manifold reading of 150 kPa against a barometric reading of 100 kPa gives 50
        // kPa. A reading of 40 kPa gives -60 kPa, within the -100 to 255 bounds.
        double baro = this.barometricPressure > 0 ? this.barometricPressure : NominalBarometricPressurekPa;
        return this.intakeManifoldPressure == null ? null : new PIDResponse(this, pidResponse.Time, this.intakeManifoldPressure.Value - baro);
    }

    /// <summary>
    /// AddPIDResponseCore assigns only IntakeManifoldPressure and IntakeManifoldPressure87.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public enum BoostCalculationMethod
    {
        Unknown = 0,
        None,
        IntakeManifoldPressure,
        MassAirflow,
        IntakeManifoldPressure87
    }

    /// <summary>
    /// Keeps the latest reading of each sensor and which sensors have reported.
    /// </summary>
    private class IntakeManifoldPressure87Helper
    {
        private bool pressureASupported;
        private bool pressureBSupported;
        private double? pressureAValue;
        private double? pressureBValue;

        /// <summary>
        /// Takes a reading of sensor A or B and gives the higher of the two seen.
        /// </summary>
        internal double? Add(bool isSensorA, double value)
        {
            if (isSensorA)
            {
                this.pressureASupported = true;
                this.pressureAValue = value;
            }
            else
            {
                this.pressureBSupported = true;
                this.pressureBValue = value;
            }
            // Once both sensors have reported, both values are needed. Example: A 120 and B 135
            // gives 135, while A 120 with B still null gives null.
            if (this.pressureASupported && this.pressureBSupported)
            {
                return this.pressureAValue.HasValue && this.pressureBValue.HasValue ? Math.Max(this.pressureAValue.Value, this.pressureBValue.Value) : null;
            }
            // Only one sensor seen so far: its value is the result.
            return this.pressureAValue ?? this.pressureBValue;
        }

        /// <summary>
        /// Clears the values but keeps which sensors were seen, so if both had reported, no value
        /// is given until both report again.
        /// </summary>
        internal void Reset()
        {
            this.pressureAValue = null;
            this.pressureBValue = null;
        }
    }
}
