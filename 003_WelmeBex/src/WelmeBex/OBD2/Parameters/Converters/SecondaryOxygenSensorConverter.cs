namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// A secondary oxygen sensor trim response can carry two banks, with PID2 used for the second
    /// one. It is scaled as a fuel trim, so the fuel trim converter decodes it.
    /// </summary>
    internal abstract class SecondaryOxygenSensorConverter : FuelPercentageTrimConverter
    {
    }
}
