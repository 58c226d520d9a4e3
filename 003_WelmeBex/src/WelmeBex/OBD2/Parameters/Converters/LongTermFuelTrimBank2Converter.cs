namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes long-term fuel trim for bank 2.
    /// </summary>
    internal class LongTermFuelTrimBank2Converter : FuelPercentageTrimConverter
    {
        protected override PID PID
        {
            get;
        }

        protected override PID PID2
        {
            get;
        }
    }
}
