/*
 * OxygenSensorLambdaConverter does the decoding; this class names sensor 3's wide-range lambda and
 * voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor3DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor3LambdaWideRange;

        protected override PID PIDVoltage => PID.SAE.OxygenSensor3VoltageWideRange;
    }
}
