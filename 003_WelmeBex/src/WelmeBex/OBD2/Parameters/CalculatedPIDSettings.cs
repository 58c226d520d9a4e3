namespace WelmeBex.OBD2.Parameters;

using WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Provides settings used when calculating certain calculated PIDs
/// </summary>
public partial class CalculatedPIDSettings
{
    /// <summary>
    /// Values stay fixed after construction; to change a setting, build a new settings object.
    /// </summary>
    private readonly double engineDisplacementLiters;
    private readonly double volumetricEfficiencyRatio;
    /// <summary>
    /// Capacity is in gallons, not liters, so metric input must be converted before it is passed
    /// in.
    /// </summary>
    private readonly double fuelTankCapacityGallons;
    private readonly PowerAndTorqueCalculationSettings powerAndTorqueSettings;

#region Default Constructor

    /// <summary>  Sets default calculation settings  </summary>
    /// <remarks>
    /// When using this constructor, defaults will apply.  See the respective property default remarks for additional information
    /// </remarks>
    public CalculatedPIDSettings() : this(DefaultEngineDisplacementLiters,
                                           DefaultVolumetricEfficiency,
                                           DefaultFuelTankCapacityGallons,
                                           new PowerAndTorqueCalculationSettings(PowerAndTorqueCalculationSettings.DefaultBrakeSpecificFuelConsumption,
                                                                                 PowerAndTorqueCalculationSettings.DefaultFuelType)) { }

    /// <summary>
    /// A two-litre engine of 80 % volumetric efficiency with a 15 gallon tank.
    /// </summary>
    public static readonly double DefaultEngineDisplacementLiters = 2.0;
    public static readonly double DefaultVolumetricEfficiency = 0.8;
    public static readonly double DefaultFuelTankCapacityGallons = 15;
    #endregion

    #region Properties

    #region Public

    /// <summary>
    /// Gets the engine's displacement in liters
    /// </summary>
    public double EngineDisplacement => this.engineDisplacementLiters;

    /// <summary>
    /// Gets the volumetric efficiency ratio
    /// </summary>
    public double VolumetricEfficiency => this.volumetricEfficiencyRatio;

    /// <summary>
    /// Gets the fuel tank's capacity in gallons
    /// </summary>
    public double FuelTankCapacity => this.fuelTankCapacityGallons;

    /// <summary>
    /// Gets the settings used for power and torque calculations
    /// </summary>
    public PowerAndTorqueCalculationSettings PowerAndTorqueSettings => this.powerAndTorqueSettings;

#endregion
#endregion
}
