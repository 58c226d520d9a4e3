/*
 * PercentageConverter does all the decoding; this class only supplies AbsoluteThrottlePositionC as
 * the PID reported.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class AbsoluteThrottlePositionCConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.AbsoluteThrottlePositionC;
    }
}
