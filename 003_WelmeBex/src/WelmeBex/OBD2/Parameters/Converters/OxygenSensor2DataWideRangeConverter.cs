/*
 * OxygenSensorLambdaConverter does the decoding; this class names sensor 2's wide-range lambda and
 * voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor2DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor2LambdaWideRange;

        protected override PID PIDVoltage => PID.SAE.OxygenSensor2VoltageWideRange;
    }
}
