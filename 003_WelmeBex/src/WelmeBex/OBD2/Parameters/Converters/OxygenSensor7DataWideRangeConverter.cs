/*
 * OxygenSensorLambdaConverter does the decoding; this class names sensor 7's wide-range lambda and
 * voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor7DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor7LambdaWideRange;

        protected override PID PIDVoltage => PID.SAE.OxygenSensor7VoltageWideRange;
    }
}
