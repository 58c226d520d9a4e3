/*
 * Inherits TemperatureConverter's decoding and reports the value under the EngineOilTemperature
 * PID.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class EngineOilTemperatureConverter : TemperatureConverter
    {
        protected override PID PID => PID.SAE.EngineOilTemperature;
    }
}
