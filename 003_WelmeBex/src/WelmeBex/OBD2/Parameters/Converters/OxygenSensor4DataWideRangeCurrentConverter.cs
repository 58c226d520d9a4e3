/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class names sensor 4's wide-range
 * lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor4DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor4LambdaWideRangeCurrent;

        protected override PID PIDCurrent => PID.SAE.OxygenSensor4CurrentWideRange;
    }
}
