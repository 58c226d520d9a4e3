/*
 * OxygenSensorConverter does the decoding; results are reported under OxygenSensor5Voltage and
 * OxygenSensor5ShortTermFuelTrim.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor5DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts => PID.SAE.OxygenSensor5Voltage;

        protected override PID PIDTrim => PID.SAE.OxygenSensor5ShortTermFuelTrim;
    }
}
