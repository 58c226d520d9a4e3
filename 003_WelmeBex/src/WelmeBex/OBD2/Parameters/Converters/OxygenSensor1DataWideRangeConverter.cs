/*
 * OxygenSensorLambdaConverter does the decoding; this class names sensor 1's wide-range lambda and
 * voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor1DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor1LambdaWideRange;

        protected override PID PIDVoltage => PID.SAE.OxygenSensor1VoltageWideRange;
    }
}
