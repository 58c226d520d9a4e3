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
