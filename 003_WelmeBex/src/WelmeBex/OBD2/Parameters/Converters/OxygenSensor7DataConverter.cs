/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor7Voltage and
 * OxygenSensor7ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor7DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor7Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor7ShortTermFuelTrim;
    }
}
