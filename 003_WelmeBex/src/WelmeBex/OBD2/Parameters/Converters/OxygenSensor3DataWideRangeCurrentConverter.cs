/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class names sensor 3's wide-range
 * lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor3DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor3LambdaWideRangeCurrent;

        protected override PID PIDCurrent => PID.SAE.OxygenSensor3CurrentWideRange;
    }
}
