using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Per-draw layout for a gauge: full and half extents plus the rim, inner rim and face
    /// rectangles.
    /// </summary>
    public struct DrawingRects
    {
        private readonly float width;

        private readonly float height;

        private readonly float halfWidth;

        private readonly float halfHeight;

        private readonly Microsoft.Maui.Graphics.RectF rimRect;

        private readonly Microsoft.Maui.Graphics.RectF rimInsideRect;

        private readonly Microsoft.Maui.Graphics.RectF faceRect;

        /// <summary>
        /// Only the extents are set here; the three rectangles stay empty unless supplied through
        /// their init accessors. Example: width 200 and height 100 give half extents 100 and 50.
        /// </summary>
        public DrawingRects(float width, float height)
        {
            this.width = width;
            this.height = height;
            halfWidth = width * 0.5F;
            halfHeight = height * 0.5F;
        }

        internal readonly float Width => width;

        internal readonly float Height => height;

        internal readonly float HalfWidth => halfWidth;

        internal readonly float HalfHeight => halfHeight;

        internal RectF RimRect
        {
            get => rimRect;
            init => rimRect = value;
        }

        internal RectF RimInsideRect
        {
            get => rimInsideRect;
            init => rimInsideRect = value;
        }

        internal RectF FaceRect
        {
            get => faceRect;
            init => faceRect = value;
        }
    }
}
