/*
 * Works out, for one view size, the rectangles a gauge draws into: the whole view, and a rim, the
 * inside of the rim and a face, as squares centred in the view.
 */
using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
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
        /// Sets only the sizes and their halves; the three rectangles stay empty at the origin
        /// unless given by init, as For does.
        /// </summary>
        public DrawingRects(float width, float height)
        {
            this.width = width;
            this.height = height;
            halfWidth = width * 0.5F;
            halfHeight = height * 0.5F;
        }

        /// <summary>
        /// The rim is the largest square centred in the view, the inside of the rim 5% in from
        /// it on each side, and the face 10% in.
        /// </summary>
        internal static DrawingRects For(float width, float height)
        {
            // A negative width or height gives a side of 0, so the rim, its inside and the face
            // are all empty.
            float side = Math.Max(0.0F, Math.Min(width, height));
            // Example: 200 by 100 gives a side of 100 and, at 0.1, a face of 80 by 80 at (60, 10),
            // centred on (100, 50).
            RectF Inset(float fraction) => new((width - side) * 0.5F + side * fraction, (height - side) * 0.5F + side * fraction,
                side * (1 - 2 * fraction), side * (1 - 2 * fraction));
            return new DrawingRects(width, height) { RimRect = Inset(0.0F), RimInsideRect = Inset(0.05F), FaceRect = Inset(0.1F) };
        }

        internal readonly PointF FaceOrigin => faceRect.Center;

        internal readonly RectF GaugeContent => rimRect;

        /// <summary>
        /// Gauge and Surface are the whole view from the origin, while GaugeContent is the rim
        /// square.
        /// </summary>
        internal readonly RectF Gauge => new(0, 0, width, height);

        internal readonly RectF Surface => Gauge;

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
