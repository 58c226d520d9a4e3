/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor2Voltage and
 * OxygenSensor2ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor2DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor2Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor2ShortTermFuelTrim;
    }
}
