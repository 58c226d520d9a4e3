/*
 * Decoded as a fuel trim: byte A gives ShortTermSecondaryOxygenSensorTrimBank1, and an optional
 * byte B gives ShortTermSecondaryOxygenSensorTrimBank3.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class ShortTermSecondaryOxygenSensorTrimBank1Bank3Converter : SecondaryOxygenSensorConverter
    {
        protected override PID PID => PID.SAE.ShortTermSecondaryOxygenSensorTrimBank1;

        protected override PID PID2 => PID.SAE.ShortTermSecondaryOxygenSensorTrimBank3;
    }
}
