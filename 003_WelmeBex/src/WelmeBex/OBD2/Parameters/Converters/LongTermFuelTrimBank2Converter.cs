/*
 * FuelPercentageTrimConverter decodes the response; byte A reports LongTermFuelTrimBank2 and byte
 * B, when sent, reports LongTermFuelTrimBank4.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class LongTermFuelTrimBank2Converter : FuelPercentageTrimConverter
    {
        protected override PID PID => PID.SAE.LongTermFuelTrimBank2;

        protected override PID PID2 => PID.SAE.LongTermFuelTrimBank4;
    }
}
