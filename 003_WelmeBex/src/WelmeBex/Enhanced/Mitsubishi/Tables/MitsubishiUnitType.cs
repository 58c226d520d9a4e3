using WelmeBex.Enhanced.Ford.Database;
using SQLite;
using System.ComponentModel;

#pragma warning disable CA1416 // Validate platform compatibility

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    /// <summary>
    /// A converter used to convert the UnitType recieved from the WheelOnDatabase
    /// into a displayable, more legible unit type for the enhanced PID section.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MitsubishiUnitType
    {
        /// <summary>
        /// The None UnitType usually indicates that the parameter is a numeric.
        /// </summary>
        [DescriptionAttribute("None")]
        None = 0,

        /// <summary>
        /// The AccelerationMetersPerSec2 (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("m/s²")]
        AccelerationMetersPerSec2,

        /// <summary>
        /// The AccelerationGs (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("G")]
        AccelerationGs,

        /// <summary>
        /// The AngleDegrees (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("degree")]
        AngleDegrees,

        /// <summary>
        /// The AngleRadians (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("rad")]
        AngleRadians,

        /// <summary>
        /// The AngularVelocityDegPerSec (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("degree/s")]
        AngularVelocityDegPerSec,

        /// <summary>
        /// The AngularAccelerationDegPerSec2 (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("deg/s²")]
        AngularAccelerationDegPerSec2,

        /// <summary>
        /// The Amps (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("A")]
        Amps,

        /// <summary>
        /// The Milliamps (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("mA")]
        Milliamps,

        /// <summary>
        /// The DistanceMiles (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("mi")]
        DistanceMiles,

        /// <summary>
        /// The DistanceKilometers (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("km")]
        DistanceKilometers,

        /// <summary>
        /// The DistanceMeters (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("m")]
        DistanceMeters,

        /// <summary>
        /// The DistanceCentimeter (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("cm")]
        DistanceCentimeters,

        /// <summary>
        /// The DistanceMillimeter (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("mm")]
        DistanceMillimeters,

        /// <summary>
        /// The ElectricChargeAmpHours (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("Ah")]
        ElectricChargeAmpHours,

        /// <summary>
        /// The ElectricChargeAmpHours1000 (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("×1000Ah")]
        ElectricChargeAmpHours1000,

        /// <summary>
        /// The FlowLiterPerSec (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("L/s")]
        FlowLiterPerSec,

        /// <summary>
        /// The ForceNewtons (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("N")]
        ForceNewtons,

        /// <summary>
        /// The ForceKilonewtons (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("kN")]
        ForceKilonewtons,

        /// <summary>
        /// The FrequencyHz (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("Hz")]
        FrequencyHz,

        /// <summary>
        /// The FuelEconomyKmPerLiter (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("km/L")]
        FuelEconomyKmPerLiter,

        /// <summary>
        /// The FluidVolumeGallons (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("gallons")]
        FluidVolumeGallons,

        /// <summary>
        /// The IrradianceWpm2 (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("w/m^2")]
        IrradianceWpm2,

        /// <summary>
        /// The IlluminanceLux (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("lx")]
        IlluminanceLux,

        /// <summary>
        /// The MassKg (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("kg")]
        MassKg,

        /// <summary>
        /// The KilogramsPerVolt (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("kg/V")]
        KilogramsPerVolt,

        /// <summary>
        /// The PowerWatts (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("W")]
        PowerWatts,

        /// <summary>
        /// The PowerkWatts (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("kW")]
        PowerkWatts,

        /// <summary>
        /// The Percentage (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("%")]
        Percentage,


        /// <summary>
        /// The PressurekPa (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("kPa")]
        PressurekPa,

        /// <summary>
        /// The PressureMPa (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("MPa")]
        PressureMPa,

        /// <summary>
        /// The PressureBar (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("bar")]
        PressureBar,

        /// <summary>
        /// The PressuremBar (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("mbar")]
        PressuremBar,

        /// <summary>
        /// The PressurePsi (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("psi")]
        PressurePsi,

        /// <summary>
        /// The PressureinHg (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("inHg")]
        PressureinHg,

        /// <summary>
        /// The Quantity (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("unitless")]
        Quantity,

        /// <summary>
        /// The ResistancemOhms (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("mΩ")]
        ResistancemOhms,

        /// <summary>
        /// The ResistanceOhms (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("Ω")]
        ResistanceOhms,

        /// <summary>
        /// The ResistancekOhms (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("kΩ")]
        ResistancekOhms,

        /// <summary>
        /// The Ratio (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("%/1000")]
        Ratio,

        /// <summary>
        /// The RPM (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("rpm")]
        RPM,

        /// <summary>
        /// The RPMPerMPH (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("rpm/mph")]
        RPMPerMPH,

        /// <summary>
        /// The SpeedKph (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("kph")]
        SpeedKph,

        /// <summary>
        /// The SpeedMPH (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("mph")]
        SpeedMPH,

        /// <summary>
        /// The SpeedMetersPerSec (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("m/s")]
        SpeedMetersPerSec,

        /// <summary>
        /// The SpeedMillimetersPerSec (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("mm/s")]
        SpeedMillimetersPerSec,

        /// <summary>
        /// The MassflowGramsPerSec (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("g/s")]
        MassflowGramsPerSec,

        /// <summary>
        /// The Microseconds (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("μs")]
        Microseconds,

        /// <summary>
        /// The Milliseconds (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("ms")]
        Milliseconds,

        /// <summary>
        /// The Seconds (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("s")]
        Seconds,

        /// <summary>
        /// The Minutes (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("min")]
        Minutes,

        /// <summary>
        /// The Hours (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("h")]
        Hours,

        /// <summary>
        /// The Days (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("d")]
        Days,

        /// <summary>
        /// The Months (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("month")]
        Months,

        /// <summary>
        /// The TemperatureC (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("°C")]
        TemperatureC,

        /// <summary>
        /// The TemperatureF (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("°F")]
        TemperatureF,


        /// <summary>
        /// The TimingAngle (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("°TDC")]
        TimingAngle,

        /// <summary>
        /// The TorqueNm (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("N·m")]
        TorqueNm,


        /// <summary>
        /// The Voltage (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("V")]
        Volts,

        /// <summary>
        /// The VolumeLiters (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("L")]
        VolumeLiters,

        /// <summary>
        /// The Millivolts (Engineering and SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("mV")]
        Millivolts,

        /// <summary>
        /// The DecibelsMicrovolt (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("dBμV")]
        DecibelsMicrovolt,

        /// <summary>
        /// The Decibels (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("dB")]
        Decibels,

        /// <summary>
        /// The JerkMetersPerSecond3 (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("m/s³")]
        JerkMetersPerSecond3,


        /// <summary>
        /// The Pixels (SAE) UnitType.
        /// </summary>
        [DescriptionAttribute("pixels")]
        Pixels,

        /// <summary>
        /// The MassConcentrationGramsPerLiter (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("g/L")]
        MassConcentrationGramsPerLiter,


        /// <summary>
        /// The MassPerStrokemg (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("mg/st")]
        MassPerStrokemg,


        /// <summary>
        /// The InverseMeters (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("1/m")]
        InverseMeters,


        /// <summary>
        /// The AmpTenthSeconds (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("As^-1")]
        AmpTenthSeconds,


        /// <summary>
        /// The AngularVelocityRadPerSec (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("rad/s")]
        AngularVelocityRadPerSec,

        /// <summary>
        /// The PressurePa (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("Pa")]
        PressurePa,

        /// <summary>
        /// The FlowLiterPerHour (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("L/h")]
        FlowLiterPerHour,

        /// <summary>
        /// The KilogramPerHour (Engineering) UnitType.
        /// </summary>
        [DescriptionAttribute("kg/h")]
        KilogramsPerHour
    }
}
