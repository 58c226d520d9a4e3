/*
 * PercentageConverter decodes the byte; this class only names FuelLevelInput as the PID.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class FuelLevelInputConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.FuelLevelInput;
    }
}
