/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class names sensor 1's wide-range
 * lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor1DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor1LambdaWideRangeCurrent;

        protected override PID PIDCurrent => PID.SAE.OxygenSensor1CurrentWideRange;
    }
}
