/*
 * Inherits TemperatureConverter's decoding and reports the value under the EngineCoolantTemp PID.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class EngineCoolantTempConverter : TemperatureConverter
    {
        protected override PID PID => PID.SAE.EngineCoolantTemp;
    }
}
