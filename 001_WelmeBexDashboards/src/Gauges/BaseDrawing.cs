namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Comparisons of drawn values.
    /// </summary>
    internal static class BaseDrawing
    {
        /// <summary>
        /// Two values are the same on screen when they differ by less than epsilon.
        /// </summary>
        public static bool IS_EQUAL_REP(double value, double other, double epsilon) => Math.Abs(value - other) < epsilon;
    }
}
