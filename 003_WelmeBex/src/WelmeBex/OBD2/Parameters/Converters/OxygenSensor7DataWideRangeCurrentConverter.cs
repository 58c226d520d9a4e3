/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class names sensor 7's wide-range
 * lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor7DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor7LambdaWideRangeCurrent;

        protected override PID PIDCurrent => PID.SAE.OxygenSensor7CurrentWideRange;
    }
}
