/*
 * Uses CatalystTempConverter's decoding and reports the result as CatalystTemperatureBank2Sensor2.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class CatalystTemperatureBank2Sensor2Converter : CatalystTempConverter
    {
        protected override PID PID => PID.SAE.CatalystTemperatureBank2Sensor2;
    }
}
