/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class names sensor 6's wide-range
 * lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor6DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor6LambdaWideRangeCurrent;

        protected override PID PIDCurrent => PID.SAE.OxygenSensor6CurrentWideRange;
    }
}
