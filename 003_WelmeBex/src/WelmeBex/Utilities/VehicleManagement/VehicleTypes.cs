namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// The weight class of a vehicle.
/// </summary>
public enum VehicleType
{
    Unspecified,
    LightDuty,
    MediumDuty,
    HeavyDuty
}

/// <summary>
/// What drives a vehicle: an engine, a battery, or both.
/// </summary>
public enum PowertrainType
{
    Unspecified,
    ICE,
    EV,
    HEV,
    PHEV,
    EREV
}

/// <summary>
/// The units a vehicle's figures are given in.
/// </summary>
public enum UnitsType
{
    English,
    Metric
}

/// <summary>
/// What the manufacturer's data tell of a vehicle's build: the grouping code of the enhanced
/// networks it has, when known.
/// </summary>
public class VehicleAttributes
{
    public string EnhancedNetworkGrouping { get; set; }
}
