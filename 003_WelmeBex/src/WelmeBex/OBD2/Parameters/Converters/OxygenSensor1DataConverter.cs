namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes voltage and trim for oxygen sensor 1.
    /// </summary>
    internal class OxygenSensor1DataConverter : OxygenSensorConverter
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
