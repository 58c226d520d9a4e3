/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor4Voltage and
 * OxygenSensor4ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor4DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor4Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor4ShortTermFuelTrim;
    }
}
