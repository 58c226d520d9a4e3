/*
 * Decoded as a fuel trim: byte A gives LongTermSecondaryOxygenSensorTrimBank2, and an optional
 * byte B gives LongTermSecondaryOxygenSensorTrimBank4.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class LongTermSecondaryOxygenSensorTrimBank2Bank4Converter : SecondaryOxygenSensorConverter
    {
        protected override PID PID => PID.SAE.LongTermSecondaryOxygenSensorTrimBank2;

        protected override PID PID2 => PID.SAE.LongTermSecondaryOxygenSensorTrimBank4;
    }
}
