/*
 * OxygenSensorLambdaConverter does the decoding; this class names sensor 4's wide-range lambda and
 * voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor4DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor4LambdaWideRange;

        protected override PID PIDVoltage => PID.SAE.OxygenSensor4VoltageWideRange;
    }
}
