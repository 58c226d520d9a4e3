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

            public void ClipCircle(PointF center, float radius)
            {
                var path = new PathF();
                path.AppendCircle(center.X, center.Y, radius);
                canvas.ClipPath(path);
            }
        }
    }
}
