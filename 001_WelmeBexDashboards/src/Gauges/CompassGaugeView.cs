using Microsoft.Maui.Graphics;

using WelmeBex.Core.Logging;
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

        private readonly CompassGaugeConfiguration configuration;

        public CompassGaugeView(PlatformContext context, CompassGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
            : base(context, configuration, dashboardPreferences, messageLogService)
        {
            this.configuration = configuration;
            DirectionLabels = ["N", "E", "S", "W"];
        }

        private bool RotateScaleAndFixNeedle => !DebugOptions.RotateNeedleInsteadOfScale;

        /// <summary>
        /// When the scale rotates, the needle is pinned at zero so only the scale reflects the
        /// current value.
        /// </summary>
        protected override double NeedleValue => RotateScaleAndFixNeedle ? 0.0 : CurrentValue;

        /// <summary>
        /// The rose and its labels are turned so that the heading stands at the top, under the
        /// needle.
        /// </summary>
        protected override void DrawAdditionalBackground(ICanvas canvas, in DrawingRects drawingRects)
        {
            drawCompassBackground(canvas, drawingRects, RotateScaleAndFixNeedle ? (float)-CurrentValue : 0.0F);
        }

        /// <summary>
        /// Draws the style's coloured arcs, the rose's tines (long ones at the four points, short
        /// ones between) and the labels, turned by the angle in degrees clockwise.
        /// </summary>
        private void drawCompassBackground(ICanvas canvas, in DrawingRects drawingRects, float labelRotationAngle)
        {
            var radius = drawingRects.FaceRect.Width / 2;
            var center = drawingRects.FaceOrigin;

            canvas.SaveState();
            foreach (var range in configuration.CompassStyle.Ranges.Where(range => range.Visible))
            {
                var rangeRadius = radius * (1 - range.Position) * range.BarLengthScale;
                var start = 90 - (range.ArcRotation + labelRotationAngle);
                canvas.StrokeColor = range.Color;
                canvas.StrokeSize = range.BarWidth * radius;
                canvas.DrawArc(center.X - rangeRadius, center.Y - rangeRadius, rangeRadius * 2, rangeRadius * 2, start - range.ArcSweep, start, false, false);
            }

            canvas.RestoreState();

            var rose = configuration.CompassStyle.Rose;
            if (rose.Visible)
            {
                for (var point = 0; point < 8; point++)
                {
                    drawCompassRosePoint(canvas, drawingRects, labelRotationAngle + (point * 45), point % 2 == 0 ? rose.MajorLength : rose.MinorLength, rose.Width, rose.Color);
                }
            }

            drawDirectionLabels(canvas, drawingRects, labelRotationAngle);
        }

        /// <summary>
        /// One tine: a narrow diamond from the centre out to its length, both as parts of the
        /// face's radius, at the angle in degrees clockwise from the top.
        /// </summary>
        private void drawCompassRosePoint(ICanvas canvas, in DrawingRects drawingRects, float angle, float length,
            float width, Color color)
        {
            var radius = drawingRects.FaceRect.Width / 2;
            var center = drawingRects.FaceOrigin;
            PointF Polar(float distance, float degrees) => new(
                center.X + (distance * radius * (float)Math.Sin(degrees * Math.PI / 180)),
                center.Y - (distance * radius * (float)Math.Cos(degrees * Math.PI / 180)));

            var tine = new PathF();
            tine.MoveTo(center);
            tine.LineTo(Polar(width, angle - 90));
            tine.LineTo(Polar(length, angle));
            tine.LineTo(Polar(width, angle + 90));
            tine.Close();

            canvas.FillColor = color;
            canvas.FillPath(tine);
        }

        /// <summary>
        /// The four points' letters, just inside the rim, north first.
        /// </summary>
        private void drawDirectionLabels(ICanvas canvas, in DrawingRects drawingRects, float labelRotationAngle)
        {
            var radius = drawingRects.FaceRect.Width * 0.4F;
            canvas.FontColor = configuration.GaugeStyle.Axis.LabelColor.Color.AsMaui;
            canvas.FontSize = radius / 4;
            for (var label = 0; label < DirectionLabels.Length; label++)
            {
                var angle = (labelRotationAngle + (label * 90)) * Math.PI / 180;
                canvas.DrawString(
                    DirectionLabels[label],
                    drawingRects.FaceOrigin.X + (radius * (float)Math.Sin(angle)),
                    drawingRects.FaceOrigin.Y - (radius * (float)Math.Cos(angle)),
                    HorizontalAlignment.Center);
            }
        }
    }
}
