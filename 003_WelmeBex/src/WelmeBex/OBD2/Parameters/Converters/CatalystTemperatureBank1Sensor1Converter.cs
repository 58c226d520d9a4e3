/*
 * Uses CatalystTempConverter's decoding and reports the result as CatalystTemperatureBank1Sensor1.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class CatalystTemperatureBank1Sensor1Converter : CatalystTempConverter
    {
        protected override PID PID => PID.SAE.CatalystTemperatureBank1Sensor1;
    }
}
