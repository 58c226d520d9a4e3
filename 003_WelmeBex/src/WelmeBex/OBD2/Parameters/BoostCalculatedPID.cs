namespace WelmeBex.OBD2.Parameters;


using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System.Reflection;

public partial class BoostCalculatedPID : CalculatedPID
{
    /// <summary>
    /// Nominal barometric pressure in inHg times the inHg to kPa factor, so about 29.92 inHg gives
    /// about 101.3 kPa.
    /// </summary>
    private static readonly double NominalBarometricPressurekPa = MeasurementConversions.InHgToKPaFactor * SAEPIDs.SAEUnitbarometricPressure.NominalBarometricPressureInHg;
    private double barometricPressure;
    /// <summary>
    /// Null until a manifold pressure reading has arrived.
    /// </summary>
    private double? intakeManifoldPressure;
    private IntakeManifoldPressure87Helper intakeManifoldPressure87Helper;
    /// <summary>
    /// Records which source boost is derived from; Unknown until one is chosen.
    /// </summary>
    private BoostCalculationMethod calculationMethod;

    public BoostCalculationMethod CalculationMethod => this.calculationMethod;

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
    /// Tracks the two pressure values from PID 0x87 and whether each is supported.
    /// </summary>
    private class IntakeManifoldPressure87Helper
    {
        private bool pressureASupported;
        private bool pressureBSupported;
        private double? pressureAValue;
        private double? pressureBValue;
    }
}
