/*
 * Binds two SAE PIDs to the shared percentage conversion; each class only names its PID.
 */
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class AbsoluteThrottlePositionGConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.AbsoluteThrottlePositionG;
    }

    internal class TractionBatteryPackStateOfHealthB2Converter : PercentageConverter
    {
        protected override PID PID => PID.SAE.TractionBatteryPackStateOfHealth;
    }
}
