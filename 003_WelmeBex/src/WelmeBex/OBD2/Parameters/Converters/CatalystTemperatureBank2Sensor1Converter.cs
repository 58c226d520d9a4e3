/*
 * Uses CatalystTempConverter's decoding and reports the result as CatalystTemperatureBank2Sensor1.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class CatalystTemperatureBank2Sensor1Converter : CatalystTempConverter
    {
        protected override PID PID => PID.SAE.CatalystTemperatureBank2Sensor1;
    }
}
