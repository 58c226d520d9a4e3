/*
 * Binds the shared percentage conversion to the fuel level input PID.
 */
namespace WelmeBex.OBD2
{
    internal class FuelLevelInputConverter : PercentageConverter {
        protected override PID PID { get { return PID.FuelLevelInput; } }
    }
}
