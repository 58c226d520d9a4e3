/*
 * FuelPercentageTrimConverter decodes the response; byte A reports ShortTermFuelTrimBank1 and byte
 * B, when sent, reports ShortTermFuelTrimBank3.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class ShortTermFuelTrimBank1Converter : FuelPercentageTrimConverter
    {
        protected override PID PID => PID.SAE.ShortTermFuelTrimBank1;

        protected override PID PID2 => PID.SAE.ShortTermFuelTrimBank3;
    }
}
