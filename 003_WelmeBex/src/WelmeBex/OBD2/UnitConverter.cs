/*
 * Holds fixed factors for converting between metric and imperial units, plus an identity converter
 * that hands back its input unchanged.
 */
namespace WelmeBex.OBD2
{
    /// <summary>
    /// Converts between Metric and Imperial units of measure.
    /// </summary>
    public static class UnitConverter
    {
        #region public static fields

        /// <summary>
        /// Converts miles per gallon to kilometers per liter.
        /// </summary>
        public static readonly double MPGToKmPerLiter = 0.425144;

        /// <summary>
        /// The number of kilometers in a mile.
        /// </summary>
        public static readonly double KilometersPerMile = 1.609344;

        #endregion public static fields

        #region public static methods

        /// <summary>
        /// Just returns the passed in value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double DefaultConverter(double value)
        {
            // For example, 42.0 gives 42.0; NaN and infinities also pass through untouched.
            return value;
        }

        #endregion public static methods
    }
}
