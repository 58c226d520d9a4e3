/*
 * PercentageConverter decodes the byte; this class only names ThrottlePosition as the PID.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class ThrottlePositionConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.ThrottlePosition;
    }
}
