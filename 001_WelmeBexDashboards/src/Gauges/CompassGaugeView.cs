using Microsoft.Maui.Graphics;

using WelmeBex.Maui;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Compass gauge built on the radial gauge, which either turns the scale under a fixed needle
    /// or turns the needle over a fixed scale.
    /// </summary>
    public class CompassGaugeView : RadialGaugeView
    {
        private readonly string[] DirectionLabels;

        private bool RotateScaleAndFixNeedle => !DebugOptions.RotateNeedleInsteadOfScale;

        /// <summary>
        /// When the scale rotates, the needle is pinned at zero so only the scale reflects the
        /// current value.
        /// </summary>
        protected override double NeedleValue => RotateScaleAndFixNeedle ? 0.0 : CurrentValue;

        protected override void DrawAdditionalBackground(ICanvas canvas, in DrawingRects drawingRects)
        {
        }

        private void drawCompassBackground(ICanvas canvas, in DrawingRects drawingRects, float labelRotationAngle)
        {
        }

        private void drawCompassRosePoint(ICanvas canvas, in DrawingRects drawingRects, float angle, float length,
            float width, Color color)
        {
        }

        private void drawDirectionLabels(ICanvas canvas, in DrawingRects drawingRects, float labelRotationAngle)
        {
        }
    }
}
