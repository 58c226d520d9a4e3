using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Drawing the gauges ask of a canvas beyond what ICanvas declares.
    /// </summary>
    internal static class CanvasExtensions
    {
        extension(ICanvas canvas)
        {
            public bool DisableAntialiasing
            {
                set => canvas.Antialias = !value;
            }

            /// <summary>
            /// Sets the font and its size.
            /// </summary>
            public void SetFontSize(float fontSize, IFont font)
            {
                canvas.Font = font;
                canvas.FontSize = fontSize;
            }

            public void ClipCircle(PointF center, float radius)
            {
                var path = new PathF();
                path.AppendCircle(center.X, center.Y, radius);
                canvas.ClipPath(path);
            }
        }

        extension(PathF path)
        {
            /// <summary>
            /// Adds the arc of a circle from the start to the end angle, in degrees
            /// counter-clockwise from the right.
            /// </summary>
            public void Arc(PointF center, float radius, float startAngle, float endAngle) =>
                path.AddArc(center.X - radius, center.Y - radius, center.X + radius, center.Y + radius, startAngle, endAngle, false);
        }
    }
}
