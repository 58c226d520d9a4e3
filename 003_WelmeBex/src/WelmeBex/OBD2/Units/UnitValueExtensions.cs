using System.Globalization;

namespace WelmeBex.OBD2.Units
{
    /// <summary>
    /// Values typed or shown in a unit, read and written with the invariant culture.
    /// </summary>
    public static class UnitValueExtensions
    {
        /// <summary>
        /// The typed value in the unit's OBD (metric) value, or null when it is no number; the unit's
        /// conversion from metric is linear, so it is inverted from two of its values.
        /// </summary>
        public static double? ConvertToObdUnit(this string text, Unit unit)
        {
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                return null;
            double offset = unit.ConvertFromMetric(0), scale = unit.ConvertFromMetric(1) - offset;
            return (value - offset) / scale;
        }

        public static string ToInvariantFormattedValue(this double value, UnitSystem unitSystem) => value.ToString(CultureInfo.InvariantCulture);
    }
}
