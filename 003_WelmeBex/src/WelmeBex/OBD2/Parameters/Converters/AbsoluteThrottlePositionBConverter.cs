/*
 * PercentageConverter does all the decoding; this class only supplies AbsoluteThrottlePositionB as
 * the PID reported.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class AbsoluteThrottlePositionBConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.AbsoluteThrottlePositionB;
    }
}
