/*
 * OxygenSensorLambdaCurrentConverter does the decoding; this class only names sensor 8's
 * wide-range lambda and current PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor8DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor8LambdaWideRangeCurrent;
        
        protected override PID PIDCurrent => PID.SAE.OxygenSensor8CurrentWideRange;
    }
}
