/*
 * Uses CatalystTempConverter's decoding and reports the result as CatalystTemperatureBank1Sensor2.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class CatalystTemperatureBank1Sensor2Converter : CatalystTempConverter
    {
        protected override PID PID => PID.SAE.CatalystTemperatureBank1Sensor2;
    }
}
