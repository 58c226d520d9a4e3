/*
 * FuelPercentageTrimConverter decodes the response; byte A reports ShortTermFuelTrimBank2 and byte
 * B, when sent, reports ShortTermFuelTrimBank4.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class ShortTermFuelTrimBank2Converter : FuelPercentageTrimConverter
    {
        protected override PID PID => PID.SAE.ShortTermFuelTrimBank2;

        protected override PID PID2 => PID.SAE.ShortTermFuelTrimBank4;
    }
}
