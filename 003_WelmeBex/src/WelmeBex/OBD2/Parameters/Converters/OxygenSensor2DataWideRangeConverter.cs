namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes lambda and voltage for wide-range oxygen sensor 2.
    /// </summary>
    internal class OxygenSensor2DataWideRangeConverter : OxygenSensorLambdaConverter
    {
        protected override PID PIDLambda
        {
            get;
        }

        protected override PID PIDVoltage
        {
            get;
        }
    }
}
