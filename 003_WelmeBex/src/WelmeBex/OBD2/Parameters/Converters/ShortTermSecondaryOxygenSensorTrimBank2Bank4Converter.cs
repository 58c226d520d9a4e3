/*
 * Decoded as a fuel trim: byte A gives ShortTermSecondaryOxygenSensorTrimBank2, and an optional
 * byte B gives ShortTermSecondaryOxygenSensorTrimBank4.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class ShortTermSecondaryOxygenSensorTrimBank2Bank4Converter : SecondaryOxygenSensorConverter
    {
        protected override PID PID => PID.SAE.ShortTermSecondaryOxygenSensorTrimBank2;

        protected override PID PID2 => PID.SAE.ShortTermSecondaryOxygenSensorTrimBank4;
    }
}
