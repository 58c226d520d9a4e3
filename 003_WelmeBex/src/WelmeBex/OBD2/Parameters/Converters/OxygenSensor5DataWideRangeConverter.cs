/*
 * OxygenSensorLambdaConverter does the decoding; this class names sensor 5's wide-range lambda and
 * voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor5DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor5LambdaWideRange;

        protected override PID PIDVoltage => PID.SAE.OxygenSensor5VoltageWideRange;
    }
}
