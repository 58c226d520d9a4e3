namespace WelmeBex.Core.Constants
{
    /// <summary>
    /// The sizes the round gauges draw their text and needles with.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The width of a character of the gauge font for each unit of its height.
        /// </summary>
        public const float PrimaryFontHeightToWidthMultiplier = 0.6F;

        public const float LedFontHeightToWidthMultiplier = 0.7F;

        /// <summary>
        /// The room left beside a scale label, as a fraction of its size.
        /// </summary>
        public const float LabelWidthPadding = 0.2F;

        /// <summary>
        /// The text sizes, in device units, that the title, the caption and the reading of a
        /// gauge share out among their characters.
        /// </summary>
        public const float GaugeTitleScaleFactor = 40.0F;

        public const float CaptionPaddingFactor = 30.0F;

        public const float GaugeReadingScaleFactor = 60.0F;

        public const string LedFontName = "monospace";

        public const float NeedleLength = 100.0F;
    }

    /// <summary>
    /// The precision of the numbers a gauge shows.
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// Decimals of a scale label and of a reading that is whole at that precision; a scale
        /// narrower than this many units shows the zero precision.
        /// </summary>
        public const int GaugeTickMarkPrecision = 0;

        public const int GaugeWithZeroValueTickMarkPrecision = 1;

        public const int GaugeWithNonZeroValueTickMarkPrecision = 1;

        public const double Epsilon = 1e-9;
    }

    /// <summary>
    /// Proportions of the needle and of the min and max markers of a round gauge.
    /// </summary>
    public static class GaugeConstants
    {
        public const float NeedleScaleFactor = 0.4F;

        public const float BaselineRectMultiplier = 0.5F;

        public const float BaselineRectHeightMultiplier = 0.4F;
    }

    /// <summary>
    /// Line widths of a gauge's scale, as fractions of its face radius, and the size of a face.
    /// </summary>
    public static class PanelFrameWidth
    {
        public const float InnerBorderSize = 0.01F;

        public const float AxisTickSize = 0.02F;

        public const float FaceSize = 100.0F;
    }

    /// <summary>
    /// The number of steps a scale is divided into.
    /// </summary>
    public enum GaugeMinorTickNumber
    {
        Two = 2,
        Four = 4,
        Five = 5,
        Ten = 10,
    }

    public static class CalibrationScales
    {
        /// <summary>
        /// The most steps, of those there are, that divide the range into whole units; else the
        /// fallback. Example: a range of 8000 gives ten steps of 800, a range of 6 two of 3.
        /// </summary>
        public static GaugeMinorTickNumber CalculateNumberOfMinorTickMarks(double range, GaugeMinorTickNumber fallback)
        {
            foreach (var number in new[] { GaugeMinorTickNumber.Ten, GaugeMinorTickNumber.Five, GaugeMinorTickNumber.Four, GaugeMinorTickNumber.Two })
            {
                double step = range / number.ToInt();
                if (step >= 1 && Math.Abs(step - Math.Round(step)) < Parameters.Epsilon)
                {
                    return number;
                }
            }

            return fallback;
        }

        public static int ToInt(this GaugeMinorTickNumber number) => (int)number;
    }
}
