/*
 * Numbers the OBD2 test IDs: TID for sensor and misfire test results, and TID08 for the tests that
 * carry Description text.
 */
using System.ComponentModel;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Values run from 1 to 12, so the default 0 is not a named test.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(ApplyToMembers = false, Exclude = false)]
    public enum TID
    {
        RichToLeanVoltage = 1,
        LeanToRichVoltage = 2,
        LowSensorVoltageSwitchTime = 3,
        HighSensorVoltageSwitchTime = 4,
        RichtoLeanSwitchTime = 5,
        LeantoRichSwitchTime = 6,
        MinimumSensorVoltage = 7,
        MaximumSensorVoltage = 8,
        TimeBetweenSensorTransitions = 9,
        SensorPeriod = 10,
        MisfireCountsLast10DrivingCycles = 11,
        MisfireCountsLastCurrentDrivingCycle = 12
    }

    /// <summary>
    /// Values run from 1 to 3, and each member's Description attribute holds its display name.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum TID08
    {
        [Description("Evaporative system leak test")]
        EvaporativeSystemLeakTest = 1,
        [Description("Diesel Particulate Filter Regeneration")]
        DieselParticulateFilterRegeneration = 2,
        [Description("Inducement System Reinitialization")]
        InducementSystemReinitialization = 3
    }
}
