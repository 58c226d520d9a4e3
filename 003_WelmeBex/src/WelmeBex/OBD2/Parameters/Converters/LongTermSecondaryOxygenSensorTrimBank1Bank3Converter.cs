/*
 * Decoded as a fuel trim: byte A gives LongTermSecondaryOxygenSensorTrimBank1, and an optional
 * byte B gives LongTermSecondaryOxygenSensorTrimBank3.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class LongTermSecondaryOxygenSensorTrimBank1Bank3Converter : SecondaryOxygenSensorConverter
    {
        protected override PID PID => PID.SAE.LongTermSecondaryOxygenSensorTrimBank1;

        protected override PID PID2 => PID.SAE.LongTermSecondaryOxygenSensorTrimBank3;
    }
}
