namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes lambda and current for wide-range oxygen sensor 4.
    /// </summary>
    internal class OxygenSensor4DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter
    {
        protected override PID PIDLambda
        {
            get;
        }

        protected override PID PIDCurrent
        {
            get;
        }
    }
}
