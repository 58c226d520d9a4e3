namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Holds the single set of calculated PIDs, reached through PID.Calculated.
/// </summary>
public partial class CalculatedPIDs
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
    private HybridEVBatteryPowerCalculatedPID hybridEVBatteryPower;

    public IntakeManifoldPressureCalculatedPID IntakeManifoldPressure => this.intakeManifoldPressure;

    /// <summary>
    /// Gets the MAF PID
    /// </summary>
    public MassAirflowRateCalculatedPID MassAirflowRate => this.massAirflowRate;
    /// <summary>
    /// Gets the Boost PID
    /// </summary>
    public BoostCalculatedPID Boost => this.boost;
    /// <summary>
    /// Gets the Acceleration PID
    /// </summary>
    public AccelerationCalculatedPID Acceleration => this.acceleration;
    /// <summary>
    /// Gets the Average Acceleration PID
    /// </summary>
    public AverageAccelerationCalculatedPID AverageAcceleration => this.averageAcceleration;
    /// <summary>
    /// Gets the engine power PID
    /// </summary>
    public EnginePowerCalculatedPID EnginePower => this.enginePower;
    /// <summary>
    /// Gets the engine torque PID
    /// </summary>
    public EngineTorqueCalculatedPID EngineTorque => this.engineTorque;
    /// <summary>
    /// Gets the commanded air to fuel ratio
    /// </summary>
    /// <remarks>
    /// This value is based on what the ECU wants the air to fuel ratio needs to be based on the current operating
    /// environment
    /// </remarks>
    public AirToFuelRatioCommandedCalculatedPID AFRatioCommanded => this.afRatioCommanded;
    /// <summary>
    /// Gets the actual air to fuel ratio as calculated from the Fuel_Air_Commanded_Equivalence_Ratio (0x44) PID.
    /// </summary>
    /// <remarks>
    /// This value will not exist in all vehicles (as not all vehicles provide the 0x44 PID)
    /// </remarks>
    public AirToFuelRatioActualCalculatedPID AFRatioActual => this.afRatioActual;
    /// <summary>
    /// Gets the fuel remaining in the tank
    /// </summary>
    /// <remarks>
    /// This PID is provided for informational purposes only as this value is estimated and prone to dramatic inaccuracies based on the fuel
    /// tank configuration and amount of movement within that tank.
    /// </remarks>
    public FuelRemainingCalculatedPID FuelRemaining => this.fuelRemaining;
    /// <summary>
    /// Gets the estmiated distance until empty
    /// </summary>
    /// <remarks>
    /// This pid is based on an estimate of the distance able to be driven with the current amount of fuel in the tank.  Actual
    /// results will vary based on fuel tank configuration, fuel amount shifting, consistency of driving habits, etc.  Use at your own risk, the
    /// calculation may be inaccurate (under or over estimate by a wide margin).
    /// </remarks>
    public DistanceToEmptyCalculatedPID DistanceToEmpty => this.distanceToEmpty;

    public HybridEVBatteryPowerCalculatedPID HybridEVBatteryPower => this.hybridEVBatteryPower;

    public CalculatedPID[] All
    {
        get
        {
            // A new array on each call, in a fixed order; fields still null appear as null
            // entries.
            return new CalculatedPID[] { this.intakeManifoldPressure,
                                         this.massAirflowRate,
                                         this.boost,
                                         this.acceleration,
                                         this.averageAcceleration,
                                         this.enginePower,
                                         this.engineTorque,
                                         this.afRatioCommanded,
                                         this.afRatioActual,
                                         this.fuelRemaining,
                                         this.distanceToEmpty,
                                         this.hybridEVBatteryPower };
        }
    }

}
