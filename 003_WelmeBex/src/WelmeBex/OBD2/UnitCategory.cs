/*
 * Categories of measurement units, numbered implicitly from None at 0, so inserting or reordering
 * members shifts every later value. Some members carry a localized description attribute keyed by
 * a resource string; the rest have none.
 */
using NineRays.Obfuscator;

using WelmeBex.Resources.General;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum UnitCategory
  {
    /// <summary>
    /// None is 0, the default, so an unset category still has a localized description.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.UnitCategory_None)]
    None = 0,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Other)]
    Other,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Speed)]
    Speed,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Distance)]
    Distance,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Acceleration)]
    Acceleration,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Temperature)]
    Temperature,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Pressure)]
    Pressure,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_VaporPressure)]
    VaporPressure,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_FluidPressure)]
    FluidPressure,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Boost)]
    Boost,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_FluidVolume)]
    FluidVolume,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_FuelEconomy)]
    FuelEconomy,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_FuelRate)]
    FuelRate,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Airflow)]
    Airflow,

    /// <summary>
    /// From here through SmallMass, members have no description attribute, unlike the run above
    /// that ends at Airflow.
    /// </summary>
    TimingAngle,
    Percentage,
    RPM,
    Ratio,
    Quantity,
    Volts,
    Microamps,
    Milliamps,
    Amps,
    MilliampsPerSecond,
    Seconds,
    Minutes,
    RotationRate,
    Angle,
    Resistance,
    SmallResistance,
    ElectricCharge,
    SmallSpeed,
    Frequency,
    Mass,
    SmallMass,

    /// <summary>
    /// ElectricPower breaks the undescribed run with a localized description; from Torque onward
    /// the members go without one again.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.UnitCategory_ElectricPower)]
    ElectricPower,

    Torque,
    SmallVolume,
    SmallDistance,
    MicroDistance,

    /// <summary>
    /// RevsPerDistance, Power and Force are the next members with description keys.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.UnitCategory_RevsPerDistance)]
    RevsPerDistance,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Power)]
    Power,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_Force)]
    Force,

    /// <summary>
    /// Members from Illuminance through AmpSeconds carry no description attribute.
    /// </summary>
    Illuminance,
    PartsPerMillion,
    Days,
    Hours,
    Milliseconds,
    Microseconds,
    Millivolts,
    Altitude,
    MagneticField,
    MassPerRev,
    VolumePerStroke,
    LargePressure,
    LargePressureRate,
    FrequencykHz,
    EnergykWh,
    EnergykJ,
    VolumetricFlowRate,

    SmallFluidVolume,

    NormalAirflow,
    Irradiance,
    AmpSeconds,

    /// <summary>
    /// ShortDistance is described; the five members after it are not.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.UnitCategory_ShortDistance)]
    ShortDistance,

    Years,
    Decibels,
    DecibelHertz,
    Pixels,
    RevsPerSecondSquared,

    /// <summary>
    /// SpeedPerRPM, InverseShortDistance and EnergyEconomyDistancePerkWh each have a description
    /// key.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.UnitCategory_SpeedPerRPM)]
    SpeedPerRPM,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_InverseShortDistance)]
    InverseShortDistance,

    [GeneralResourcefulDescription(StringsKeys.UnitCategory_EnergyEconomyDistancePerkWh)]
    EnergyEconomyDistancePerkWh,

    /// <summary>
    /// The final five carry no description; new categories appended after AngularAcceleration leave
    /// existing values unchanged.
    /// </summary>
    MagneticFluxMicroWebers,
    MassPerCp,
    MassPerStroke,
    PositiveKineticEnergy,
    AngularAcceleration,
  }
}
