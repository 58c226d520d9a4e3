namespace WelmeBex.OBD2.Units;

/// <summary>
/// Factors between units of measurement.
/// </summary>
internal static class MeasurementConversions
{
    /// <summary>
    /// kPa in one inch of mercury.
    /// </summary>
    internal const double InHgToKPaFactor = 3.386389;
}
