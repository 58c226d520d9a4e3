/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class names sensor 2's wide-range
 * lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor2DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor2LambdaWideRangeCurrent;

        protected override PID PIDCurrent => PID.SAE.OxygenSensor2CurrentWideRange;
    }
}
