using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges.Extensions
{
    /// <summary>
    /// The text helpers of the gauges: fitting a font size to a space, formatting and padding
    /// the numbers.
    /// </summary>
    public static class GaugeTextExtensions
    {
        /// <summary>
        /// The font size at which the text fills a space of the given size, each character being
        /// heightToWidth times the font size wide, with padding left over as a fraction of the
        /// size. Example: a space of 60 and "1234" at 0.6 give 25.
        /// </summary>
        public static double FontSizeFor(this float size, string text, IFont font, float heightToWidth, float padding = 0.0F) =>
            Math.Abs(size) / (1.0F + padding) / Math.Max(1.0F, (text?.Length ?? 0) * heightToWidth);

        /// <summary>
        /// The font size at which the text fits the rectangle on one line.
        /// </summary>
        public static double FontSizeFor(this RectF rect, string text, IFont font, float heightToWidth) =>
            Math.Min(rect.Height, rect.Width.FontSizeFor(text, font, heightToWidth));

        /// <summary>
        /// The value in the format, with no sign on a value that shows as zero.
        /// </summary>
        public static string GaugeFormatDouble(this double value, string format)
        {
            string text = value.ToString(format, CultureInfo.CurrentCulture);
            return text.StartsWith('-') && double.Parse(text, CultureInfo.CurrentCulture) == 0.0 ? text[1..] : text;
        }

        /// <summary>
        /// The value with at most two decimals.
        /// </summary>
        public static string FormatDouble(this double value) => value.ToString("0.##", CultureInfo.CurrentCulture);

        public static bool ContainsSubstring(this string text, string part) => text?.Contains(part, StringComparison.Ordinal) == true;

        /// <summary>
        /// Pads the text on the left with blanks up to the width.
        /// </summary>
        public static string LeftPadWithBlanksProportionalToRight(this string text, int width) => text.PadLeft(width);

        public static string RightPad(this string text, int width, char padding) => text.PadRight(width, padding);
    }
}
