namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Number helpers of the gauges.
    /// </summary>
    public static class ExtensionMethods
    {
        public static double Min(this double value, double other) => Math.Min(value, other);

        public static double Max(this double value, double other) => Math.Max(value, other);

        public static float Clamp(this float value, float min, float max) => Math.Clamp(value, min, max);

        public static double Clamp(this double value, double min, double max) => Math.Clamp(value, min, max);

        public static bool IsApproximatelyZero(this double value, double tolerance = 1e-9) => Math.Abs(value) < tolerance;

        /// <summary>
        /// The value unless it is NaN, else the fallback.
        /// </summary>
        public static double InitOrThis(double value, double fallback) => double.IsNaN(value) ? fallback : value;
    }
}
