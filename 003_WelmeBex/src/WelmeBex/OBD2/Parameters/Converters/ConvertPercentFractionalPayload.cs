/*
 * Binds SAE PIDs to the shared percentage and temperature converters. Each class only names the
 * PID, and its base class does the conversion.
 */
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class HybridBatteryRemainingConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.HybridBatteryRemaining;
    }

    internal class RelativeAcceleratorPedalPositionConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.RelativeAcceleratorPedalPosition;
    }

    /// <summary>
    /// A temperature, not a percentage, despite the file: the conversion comes from
    /// TemperatureConverter.
    /// </summary>
    internal class IntakeAirTemperatureConverter : TemperatureConverter
    {
        protected override PID PID => PID.SAE.IntakeAirTemperature;
    }

    internal class CommandedEGRConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.CommandedEGR;
    }

    internal class CommandedEvaporativePurgeConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.CommandedEvaporativePurge;
    }

    internal class AlcoholFuelPercentageConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.AlcoholFuelPercentage;
    }

    /// <summary>
    /// Also converted by TemperatureConverter.
    /// </summary>
    internal class AmbientAirTempConverter : TemperatureConverter
    {
        protected override PID PID => PID.SAE.AmbientAirTemp;
    }
}
