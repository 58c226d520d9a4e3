/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor6Voltage and
 * OxygenSensor6ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor6DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor6Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor6ShortTermFuelTrim;
    }
}
