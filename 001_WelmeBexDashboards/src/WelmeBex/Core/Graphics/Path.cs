using Microsoft.Maui.Graphics;

namespace WelmeBex.Core.Graphics
{
    /// <summary>
    /// A drawing path built point by point, handed to the canvas as a PathF.
    /// </summary>
    public sealed class Path
    {
        private PathF path = new();

        public PathF AsMaui => path;

        /// <summary>
        /// Starts a new figure at this point.
        /// </summary>
        public PointF StartPoint
        {
            set => path.MoveTo(value);
        }

        public void MoveTo(float x, float y) => path.MoveTo(x, y);

        public void LineTo(float x, float y) => path.LineTo(x, y);

        public void QuadTo(float controlX, float controlY, float x, float y) => path.QuadTo(controlX, controlY, x, y);

        /// <summary>
        /// A cubic curve from (x1, y1) through the control point (x2, y2) to (x3, y3); tension pulls
        /// the two Bezier handles from the ends toward the control point (0 gives a straight line).
        /// </summary>
        public void AddCurveWithPts(float x1, float y1, float x2, float y2, float x3, float y3, float tension)
        {
            if (path.Count == 0)
            {
                path.MoveTo(x1, y1);
            }
            else
            {
                path.LineTo(x1, y1);
            }

            path.CurveTo(x1 + ((x2 - x1) * tension), y1 + ((y2 - y1) * tension),
                         x3 + ((x2 - x3) * tension), y3 + ((y2 - y3) * tension), x3, y3);
        }

        public void Close() => path.Close();

        public void Reset() => path = new PathF();
    }
}
