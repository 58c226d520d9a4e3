/*
 * OxygenSensorLambdaConverter does all the decoding; this class only names sensor 8's wide-range
 * lambda and voltage PIDs.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class OxygenSensor8DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda => PID.SAE.OxygenSensor8LambdaWideRange;
        
        protected override PID PIDVoltage => PID.SAE.OxygenSensor8VoltageWideRange;
    }
}
