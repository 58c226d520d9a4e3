namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes voltage and trim for oxygen sensor 4.
    /// </summary>
    internal class OxygenSensor4DataConverter : OxygenSensorConverter
    {
        protected override PID PIDVolts
        {
            get;
        }

        protected override PID PIDTrim
        {
            get;
        }
    }
}
