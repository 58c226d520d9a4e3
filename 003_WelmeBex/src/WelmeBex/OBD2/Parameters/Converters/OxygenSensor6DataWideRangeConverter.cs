/*
 * OxygenSensorLambdaConverter does the decoding; this class names sensor 6's wide-range lambda and
 * voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor6DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor6LambdaWideRange;

        protected override PID PIDVoltage => PID.SAE.OxygenSensor6VoltageWideRange;
    }
}
