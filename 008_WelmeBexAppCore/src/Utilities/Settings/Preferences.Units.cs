/*
 * Maps each unit preference to its stored value, with metric units by default. The unit system is
 * stored as its description text, and the other units as enum numbers.
 */
using WelmeBex.AppCore.Pressure;
using WelmeBex.AppCore.Primitives;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Temperature;
using WelmeBex.Utilities.Voltage;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The units values are shown in.
/// </summary>
public partial class Preferences
{
    public UnitSystem UnitSystem
    {
        // Only text equal to English's description gives English; any other stored text gives
        // Metric.
        get => Get(nameof(UnitSystem), UnitSystem.Metric.Description) == UnitSystem.English.Description ? UnitSystem.English : UnitSystem.Metric;
        set => Set(nameof(UnitSystem), value.Description);
    }

    public bool IsMetric => UnitSystem.IsMetric;

    public TemperatureUnits TemperatureUnits
    {
        // The stored int is cast back without checking, so a number outside the enum still comes
        // through.
        get => (TemperatureUnits)Get(nameof(TemperatureUnits), (int)TemperatureUnits.Celsius);
        set => Set(nameof(TemperatureUnits), (int)value);
    }

    public VoltageUnits VoltageUnits
    {
        get => (VoltageUnits)Get(nameof(VoltageUnits), (int)VoltageUnits.Volts);
        set => Set(nameof(VoltageUnits), (int)value);
    }

    public AlcoholMixUnits AlcoholMixUnits
    {
        get => (AlcoholMixUnits)Get(nameof(AlcoholMixUnits), (int)AlcoholMixUnits.Percent);
        set => Set(nameof(AlcoholMixUnits), (int)value);
    }

    public PressureUnits PressureUnits
    {
        get => (PressureUnits)Get(nameof(PressureUnits), (int)PressureUnits.KPa);
        set => Set(nameof(PressureUnits), (int)value);
    }
}
