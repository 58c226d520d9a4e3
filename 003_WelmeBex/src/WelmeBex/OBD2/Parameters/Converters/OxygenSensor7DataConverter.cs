namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes voltage and trim for oxygen sensor 7.
    /// </summary>
    internal class OxygenSensor7DataConverter : OxygenSensorConverter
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
