namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Provides settings for power and torque calculations
/// </summary>
public partial class PowerAndTorqueCalculationSettings
{
    #region Static  Fields

    /// <summary>  Gets the standard brake specific fuel consumption for gasoline  </summary>
    public static readonly double DefaultBrakeSpecificFuelConsumption = 0.5;

    /// <summary>  Gets the default fuel type  </summary>
    public static readonly UserFuelType DefaultFuelType = UserFuelType.Gasoline;

    /// <summary>
    /// Densities feed the dictionary below; they must be initialised before it.
    /// </summary>
    private static readonly double GasolineFuelDensityPoundsPerGallon = 6.073;
    private static readonly double DieselFuelDensityPoundsPerGallon = 7.1;
    private static readonly double EthanolFuelDensityPoundsPerGallon = 6.59;

    /// <summary>
    /// Only gasoline, diesel and ethanol (E100) have entries.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<UserFuelType, double> PoundsPerGallonByFuelType = new()
    {
        { UserFuelType.Gasoline, GasolineFuelDensityPoundsPerGallon },
        { UserFuelType.Diesel, DieselFuelDensityPoundsPerGallon },
        { UserFuelType.E100, EthanolFuelDensityPoundsPerGallon }
    };
    #endregion

    private double brakeSpecificFuelConsumption;
    private UserFuelType vehicleFuelType;

    #region Properties

    #region Public

    /// <summary>
    /// Gets or sets the brake specific fuel consumption factor (BSFC)
    /// </summary>
    public double BrakeSpecificFuelConsumption
    {
        get => this.brakeSpecificFuelConsumption;
        set => this.brakeSpecificFuelConsumption = value;
    }

    /// <summary>
    /// Gets or sets the vehicle's fuel type
    /// </summary>
    public UserFuelType VehicleFuelType
    {
        get => this.vehicleFuelType;
        set => this.vehicleFuelType = value;
    }

    /// <summary>
    /// Throws KeyNotFoundException for any fuel type outside the three mapped ones.
    /// </summary>
    public double FuelDensityPoundsPerGallon => PoundsPerGallonByFuelType[VehicleFuelType];

    #endregion
    #endregion
}
