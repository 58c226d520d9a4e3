namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes lambda and voltage for wide-range oxygen sensor 1.
    /// </summary>
    internal class OxygenSensor1DataWideRangeConverter : OxygenSensorLambdaConverter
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
