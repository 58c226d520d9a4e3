/*
 * FuelPercentageTrimConverter decodes the response; byte A reports LongTermFuelTrimBank1 and byte
 * B, when sent, reports LongTermFuelTrimBank3.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class LongTermFuelTrimBank1Converter : FuelPercentageTrimConverter
    {
        protected override PID PID => PID.SAE.LongTermFuelTrimBank1;

        protected override PID PID2 => PID.SAE.LongTermFuelTrimBank3;
    }
}
