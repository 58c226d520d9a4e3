/*
 * PercentageConverter decodes the byte; this class only names RelativeThrottlePosition as the PID.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class RelativeThrottlePositionConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.RelativeThrottlePosition;
    }
}
