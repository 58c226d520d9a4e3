/*
 * Names each kind of physical quantity a vehicle value can be measured in, so display and
 * conversion code can pick unit names and a metric-to-English conversion for each kind. Values are
 * set explicitly and run without gaps from 0x00 to 0x63. Some members carry a resource-key
 * description attribute, some a fixed Description text, and the rest have neither.
 * StandardUnitConverter keys its unit table by these members, and a member missing from that table
 * gets empty unit names and an unchanged value.
 */
using WelmeBex.Resources.General;
using System.ComponentModel;

namespace WelmeBex.OBD2.Units
{
    [System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum UnitCategory
    {

        /// <summary>
        /// None is zero, the default of an unset UnitCategory field; it has no converter entry, so
        /// it yields empty unit names.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.None)]
        None                                                        = 0x00,

        /// <summary>
        /// Other is a catch-all category; like None it has no converter entry and so no unit names.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Other)]
        Other                                                       = 0x01,

        /// <summary>
        /// Speed converts km/h to mph by multiplying by MilesPerKilometer, so 100 km/h shows as
        /// about 62.14 mph.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Speed)]
        Speed                                                       = 0x02,

        /// <summary>
        /// Distance uses the same factor as Speed, km to miles, so 10 km shows as about 6.21 miles.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Distance)]
        Distance                                                    = 0x03,

        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Acceleration)]
        Acceleration                                                = 0x04,

        /// <summary>
        /// Temperature converts °C to °F as value times 1.8 plus 32, so 100 °C gives 212 °F and -40
        /// stays -40.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Temperature)]
        Temperature                                                 = 0x05,

        /// <summary>
        /// Pressure shows kPa as inHg: 101.3 kPa times 0.2953 gives about 29.9 inHg.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Pressure)]
        Pressure                                                    = 0x06,

        /// <summary>
        /// VaporPressure is in pascals, not kPa, and shows as inches of water: 1000 Pa gives about
        /// 4.01 inH2O.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_VaporPressure)]
        VaporPressure                                               = 0x07,

        /// <summary>
        /// FluidPressure and Boost both convert kPa to psi, so 100 kPa shows as about 14.5 psi.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_FluidPressure)]
        FluidPressure                                               = 0x08,

        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Boost)]
        Boost                                                       = 0x09,

        /// <summary>
        /// FluidVolume divides litres by 3.785412 to get US gallons, not UK ones, so 37.85 L shows
        /// as about 10 gal.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_FluidVolume)]
        FluidVolume                                                 = 0x0A,

        /// <summary>
        /// FuelEconomy has no entry in the converter table, so GetUnits gives it empty names and an
        /// unchanged value.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_FuelEconomy)]
        FuelEconomy                                                 = 0x0B,

        /// <summary>
        /// FuelRate converts L/h to US gallons per hour with the same divisor as FluidVolume.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_FuelRate)]
        FuelRate                                                    = 0x0C,

        /// <summary>
        /// Airflow converts g/s to lb/min: 10 g/s times 0.13228 gives about 1.32 lb/min.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Airflow)]
        Airflow                                                     = 0x0D,

        /// <summary>
        /// TimingAngle has an identity converter entry, so its value shows in degrees in both
        /// systems.
        /// </summary>
        TimingAngle                                                 = 0x0E,

        /// <summary>
        /// Percentage also passes through unchanged, with % as the unit in both systems.
        /// </summary>
        Percentage                                                  = 0x0F,

        RPM                                                         = 0x10,

        Ratio                                                       = 0x11,

        Quantity                                                    = 0x12,

        /// <summary>
        /// Volts, Milliamps and Amps have identity converter entries; Microamps has none and so
        /// gets empty names.
        /// </summary>
        Volts                                                       = 0x13,

        Microamps                                                   = 0x14,

        Milliamps                                                   = 0x15,

        Amps                                                        = 0x16,

        MilliampsPerSecond                                          = 0x17,

        /// <summary>
        /// Seconds, Minutes and Hours each pass through unchanged; Days, Milliseconds and the other
        /// time categories have no converter entry.
        /// </summary>
        Seconds                                                     = 0x18,

        Minutes                                                     = 0x19,

        RotationRate                                                = 0x1A,

        Angle                                                       = 0x1B,

        Resistance                                                  = 0x1C,

        SmallResistance                                             = 0x1D,

        ElectricCharge                                              = 0x1E,

        SmallSpeed                                                  = 0x1F,

        Frequency                                                   = 0x20,

        Mass                                                        = 0x21,

        SmallMass                                                   = 0x22,

        /// <summary>
        /// ElectricPower keeps kW in both systems, unlike Power below, which converts kW to
        /// horsepower.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.GeneralString_ElectricPower)]
        ElectricPower                                               = 0x23,

        /// <summary>
        /// Torque converts Nm to ft·lb, so 100 Nm shows as about 73.8 ft·lb.
        /// </summary>
        Torque                                                      = 0x24,

        SmallVolume                                                 = 0x25,

        SmallDistance                                               = 0x26,

        MicroDistance                                               = 0x27,

        [GeneralResourcefulDescription(StringsKeys.Unit_Category_RevsPerDistance)]
        RevsPerDistance                                             = 0x28,

        /// <summary>
        /// Power divides kW by 0.7457 to get imperial horsepower, so 100 kW shows as about 134.1
        /// hp.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Unit_Category_Power)]
        Power                                                       = 0x29,

        [GeneralResourcefulDescription(StringsKeys.GeneralString_Force)]
        Force                                                       = 0x2A,

        Illuminance                                                 = 0x2B,

        /// <summary>
        /// PartsPerMillion passes through unchanged, with ppm in both systems.
        /// </summary>
        PartsPerMillion                                             = 0x2C,

        Days                                                        = 0x2D,

        Hours                                                       = 0x2E,

        Milliseconds                                                = 0x2F,

        Microseconds                                                = 0x30,

        Millivolts                                                  = 0x31,

        Altitude                                                    = 0x32,

        MagneticField                                               = 0x33,

        MassPerRev                                                  = 0x34,

        VolumePerStroke                                             = 0x35,

        LargePressure                                               = 0x36,

        LargePressureRate                                           = 0x37,

        FrequencykHz                                                = 0x38,

        /// <summary>
        /// EnergykWh stays in kWh in both systems.
        /// </summary>
        EnergykWh                                                   = 0x39,

        EnergykJ                                                    = 0x3A,

        VolumetricFlowRate                                          = 0x3B,

        SmallFluidVolume                                            = 0x3C,

        NormalAirflow                                               = 0x3D,

        Irradiance                                                  = 0x3E,

        AmpSeconds                                                  = 0x3F,

        [GeneralResourcefulDescription(StringsKeys.Unit_Category_ShortDistance)]
        ShortDistance                                               = 0x40,

        Years                                                       = 0x41,

        Decibels                                                    = 0x42,

        DecibelHertz                                                = 0x43,

        Pixels                                                      = 0x44,

        RevsPerSecondSquared                                        = 0x45,

        [GeneralResourcefulDescription(StringsKeys.Unit_Category_SpeedPerRPM)]
        SpeedPerRPM                                                 = 0x46,

        [GeneralResourcefulDescription(StringsKeys.Unit_Category_InverseShortDistance)]
        InverseShortDistance                                        = 0x47,

        [GeneralResourcefulDescription(StringsKeys.Unit_Category_EnergyEconomyDistancePerkWh)]
        EnergyEconomyDistancePerkWh                                 = 0x48,  // added to support Volt SOH/VA value

        /// <summary>
        /// From here to the end, no member carries a resource-key attribute; those with a
        /// Description attribute hold fixed English text instead.
        /// </summary>
        MagneticFluxMicroWebers                                     = 0x49,
        MassPerCp                                                   = 0x4A,
        MassPerStroke                                               = 0x4B,
        PositiveKineticEnergy                                       = 0x4C,

        AngularAcceleration                                         = 0x4D,    // radians/s^2
        SmallPressureRate                                           = 0x4E,    // Pa/s
        Months                                                      = 0x4F,    // Months
        [Description("Temperature Rate")]
        TemperatureRate                                             = 0x50,    // C/s
        VoltsPerSecond                                              = 0x51,    // V/s
        CapacitancepF                                               = 0x52,    // pF
        CapacitanceuF                                               = 0x53,    // uF
        RPMRate                                                     = 0x54,
        [Description("RPM/Speed")]
        RPMPerSpeed                                                 = 0x55,
        Density                                                     = 0x56,
        [Description("CO2 Rate")]
        CO2Rate                                                     = 0x57,
        [Description("Mass flow")]
        Massflow                                                    = 0x58,
        [Description("Large Mass flow")]
        LargeMassflow                                               = 0x59,
        [Description("Short Mass flow")]
        ShortMassflow                                               = 0x5A,
        /// <summary>
        /// MassConcentration and Massflow have identity converter entries, shown as mg/m³ and g/s
        /// in both systems.
        /// </summary>
        [Description("Mass Concentration")]
        MassConcentration                                           = 0x5B,
        ResistancekOhms                                             = 0x5C,
        CumulativeEnergyPerSecond                                   = 0x5D,
        CumulativeCurrentmAhPerSecond                               = 0x5E,
        CumulativeCurrentAhPerSecond                                = 0x5F,
        ElectricChargeAh                                            = 0x60,
        EnergyWhPerDistance                                         = 0x61,
        FrequencyMHz                                                = 0x62,
        [Description("kWh/Distance")]
        EnergykWhPerDistance                                        = 0x63
    }
}
