namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes voltage and trim for oxygen sensor 8.
    /// </summary>
    internal class OxygenSensor8DataConverter : OxygenSensorConverter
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
