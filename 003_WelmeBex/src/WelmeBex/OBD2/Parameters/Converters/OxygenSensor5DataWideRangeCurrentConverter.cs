/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class names sensor 5's wide-range
 * lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor5DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor5LambdaWideRangeCurrent;

        protected override PID PIDCurrent => PID.SAE.OxygenSensor5CurrentWideRange;
    }
}
