/*
 * Defines the enumerations for Nissan table data: how a value is encoded, what unit it is in, how
 * a state value matches, and which bus carries it. Each member has an explicit or implicitly
 * sequential number, so stored or compared data depends on the numbers, not only the names.
 */
using System;

namespace WelmeBex.Enhanced.Nissan.Tables
{
    /// <summary>
    /// Members run from 0x00 to 0x05 with no gaps, and None at zero is also what
    /// default(NissanDataType) yields.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum NissanDataType
    {
        None = 0x00,
        Float = 0x01,
        Enum = 0x02,
        Hybrid = 0x03,
        Hex = 0x04,
        BCD = 0x05
    }
    /// <summary>
    /// Only None is given a number. Each later member takes the previous value plus one, so
    /// Accelerationmps2 is 1, PressurekPa is 37 and AmpTenthSeconds is 88, and inserting or
    /// reordering a member shifts every value after it.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum NissanUnitType
    {
        None = 0x00,
        Accelerationmps2,
        AccelerationGs,
        AngleDegrees,
        AngleRadians,
        AngleMilliradians,
        AngularVelocityDegPerSec,
        TemperatureCelcius,
        Volts,
        MilliVolts,
        Amps,
        Milliamps,
        Microamps,
        Percentage,
        SpeedKph,
        Speedmmps,
        Speedmps,
        DistanceKilometers,
        DistanceMeters,
        DistanceCentimeters,
        DistanceMillimeters,
        DistanceMicrometers,
        InverseMeters,
        RPM,
        KiloRPM,
        MicroSeconds,
        Milliseconds,
        Seconds,
        Minutes,
        Hours,
        Days,
        Years,
        TorqueNm,
        TorqueKilogramMeter,
        Grams,
        MassKg,
        PressureMPa,
        PressurekPa,
        PressurehPa,
        PressurePSI,
        PressureBar,
        PressuremBar,
        PressurehPaPerSec,
        FrequencyHz,
        ElectricPowerW,
        ElectricPowerKW,
        FluidVolumeLiters,
        ForcekN,
        ForceN,
        Quantity,
        TimingAngle,
        AmpSeconds,
        Massflowgps,
        MassflowKgph,
        MassflowKgpmin,
        Massflowgph,
        ElectricChargemAh,
        ElectricChargemAs,
        ElectricChargeAh,
        ElectricChargeAs,
        FuelEconomyKmpL,
        EnergyWh,
        EnergykWh,
        Decibels,
        IrradianceWpm2,
        SmallResistance,
        Resistance,
        PartsPerMillion,
        MassMgPerStroke,
        VolumePerStroke,
        EnergyEconomyKmPerkWhr,
        Volumemm3,
        DecibelHertz,
        FlowLphr,
        Flowmlps,
        FlowRatem3ps,
        FlowRatem3ph,
        RevsPerSecondSquared,
        Pixels,
        SpeedKphPerRPM,
        MagneticFluxMicroWebers,
        MassflowmgPercp,
        AngleGradians,
        FlowLpmin,
        SpeedMPH,
        AngularAccelerationDegPerSecond2,
        IlluminanceLux,
        Inches,
        AmpTenthSeconds
    }
    /// <summary>
    /// NoMatch is 2, so the zero default is ExactMatch rather than NoMatch.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum ParameterStateValueType
    {
        ExactMatch = 0,
        Span = 1,
        NoMatch = 2
    }
    /// <summary>
    /// Numbering starts at 0x01, so no member has the value 0 that default(NissanHardwareProtocol)
    /// produces.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum NissanHardwareProtocol
    {
        DDL1 = 0x01,
        DDL2 = 0x02,
        HSCAN_11 = 0x03,
        HSCAN_29 = 0x04
    }
}
