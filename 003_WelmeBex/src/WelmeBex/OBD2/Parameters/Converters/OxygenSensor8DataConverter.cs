/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor8Voltage and
 * OxygenSensor8ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor8DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor8Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor8ShortTermFuelTrim;
    }
}
