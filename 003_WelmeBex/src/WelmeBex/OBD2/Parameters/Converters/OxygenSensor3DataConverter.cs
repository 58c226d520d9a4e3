/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor3Voltage and
 * OxygenSensor3ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor3DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor3Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor3ShortTermFuelTrim;
    }
}
