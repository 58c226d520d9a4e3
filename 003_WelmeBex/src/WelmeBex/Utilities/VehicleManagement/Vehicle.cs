using SQLite;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// A vehicle profile the user keeps, one row of the vehicles database.
/// </summary>
[Table("Vehicles")]
public class Vehicle
{
    /// <summary>
    /// The profile's id, made when the profile is added.
    /// </summary>
    [PrimaryKey]
    public string Id { get; set; }

    /// <summary>
    /// The id that the vehicle's dashboards are kept under: its profile's id.
    /// </summary>
    [Ignore]
    public string WelmeBexVehicleId => Id;

    public string Name { get; set; }

    public string VIN { get; set; }

    public int Year { get; set; }

    public string Make { get; set; }

    public string Model { get; set; }

    public string Option { get; set; }

    public VehicleType VehicleType { get; set; } = VehicleType.LightDuty;

    public PowertrainType PowertrainType { get; set; } = PowertrainType.ICE;

    public WelmeBex.OBD2.UserFuelType FuelType { get; set; } = WelmeBex.OBD2.UserFuelType.Gasoline;

    /// <summary>
    /// The engine's displacement, in cubic centimetres per revolution.
    /// </summary>
    public double DisplacementCcPerRev { get; set; } = 2000;

    /// <summary>
    /// The figures below are percentages, litres, grams per kWh and the cost of a unit of fuel or
    /// of a kWh.
    /// </summary>
    public double VolumetricEfficiency { get; set; } = 85;

    public double FuelTankCapacity { get; set; } = 50;

    public double BrakeSpecificFuelConsumption { get; set; } = 250;

    public double FuelCostPerUnit { get; set; }

    public double EnergyCostPerkWh { get; set; }

    public double FuelEconomyScaleFactor { get; set; } = 100;

    public double SpeedScaleFactor { get; set; } = 100;

    public double HighVoltageBatteryCapacity { get; set; } = 1;

    /// <summary>
    /// How the fuel rate is worked out for the vehicle's fuel figures.
    /// </summary>
    public FuelRateCalculationMethod FuelRateCalculationMethod { get; set; } = FuelRateCalculationMethod.MassAirflow;

    public UnitsType UnitsType { get; set; }

    /// <summary>
    /// Set while the figures above come from the manufacturer's data of the vehicle's build, as its
    /// VIN was decoded; the part numbers are those of the build.
    /// </summary>
    public bool ManufacturerDataOptimized { get; set; }

    public void SetManufacturerOptimizedData(bool optimized) => ManufacturerDataOptimized = optimized;

    public string PartNumbers { get; set; }

    /// <summary>
    /// Set while the manufacturer's (enhanced) diagnostics of the vehicle are loaded, and while
    /// they are bought for its make and year.
    /// </summary>
    [Ignore]
    public bool EnhancedDiagnostics { get; set; }

    [Ignore]
    public bool EnhancedPackPurchased { get; set; }

    /// <summary>
    /// The enhanced network chosen for the vehicle in this run of the app.
    /// </summary>
    [Ignore]
    public EnhancedNetwork EnhancedNetworkInfo { get; private set; }

    public void SetEnhancedNetwork(EnhancedNetwork network) => EnhancedNetworkInfo = network;

    [Ignore]
    public VehicleAttributes VehicleAttributes { get; } = new();

    /// <summary>
    /// Set on the one profile that is in use.
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// The delta-speed test's start and finish speeds in km/h (none: 0 to 60 mph), and its last
    /// and fastest times in seconds.
    /// </summary>
    public double? DeltaSpeedStartSpeed { get; set; }

    public double? DeltaSpeedFinishSpeed { get; set; }

    public double? LastDeltaSpeed { get; set; }

    public double? FastestDeltaSpeed { get; set; }

    /// <summary>
    /// The profile as the user reads it: its name, else year, make and model.
    /// </summary>
    [Ignore]
    public string Description => string.IsNullOrWhiteSpace(Name) ? $"{Year} {Make} {Model}".Trim() : Name;

    /// <summary>
    /// True for a stored profile, false for <see cref="Empty"/>.
    /// </summary>
    [Ignore]
    public bool IsSpecific => !string.IsNullOrEmpty(Id);

    /// <summary>
    /// No vehicle in particular.
    /// </summary>
    public static Vehicle Empty { get; } = new();

    public override string ToString() => Description;
}
