/*
 * PercentageConverter decodes the byte; this class only names CommandedThrottleActuator as the
 * PID.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class CommandedThrottleActuatorConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.CommandedThrottleActuator;
    }
}
