/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor1Voltage and
 * OxygenSensor1ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor1DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor1Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor1ShortTermFuelTrim;
    }
}
