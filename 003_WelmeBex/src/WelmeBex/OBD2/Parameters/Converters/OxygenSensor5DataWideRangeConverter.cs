namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes lambda and voltage for wide-range oxygen sensor 5.
    /// </summary>
    internal class OxygenSensor5DataWideRangeConverter : OxygenSensorLambdaConverter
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
