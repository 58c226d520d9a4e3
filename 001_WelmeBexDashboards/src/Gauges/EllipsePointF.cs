using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// A structure to hold an inner and outer point of an arc and its text center.
    /// This is designed so that the inner and outer points land at the exact same ellipse, so any calculations for arc lengths and angles can be done off either one.
    /// The only purpose of text center has is to optimize calculations for text alignment.
    /// </summary>
    public partial struct EllipsePointF
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EllipsePointF"/> struct.
        /// </summary>
        /// <param name="innerPoint">The inner point.</param>
        /// <param name="outerPoint">The outer point.</param>
        /// <param name="textCenter">The text center.</param>
        public EllipsePointF(PointF innerPoint, PointF outerPoint, PointF textCenter)
        {
            // Points are stored exactly as passed, with no check that inner and outer lie on the
            // same ellipse, so callers must compute them consistently before arc lengths or angles
            // are derived from either one.
            InnerPoint = innerPoint;
            OuterPoint = outerPoint;
            // Text center is only used for text alignment, so arc calculations never depend on it.
            TextCenter = textCenter;
        }

        public PointF InnerPoint { get; }

        public PointF OuterPoint { get; }

        public PointF TextCenter { get; }
    }
}
