/*
 * Binds the shared percentage conversion to the throttle position PID.
 */
namespace WelmeBex.OBD2
{
    internal class ThrottlePositionConverter : PercentageConverter {
        protected override PID PID { get { return PID.ThrottlePosition; } }
    }
}
