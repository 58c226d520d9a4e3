using Microsoft.Maui.Graphics;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Fills the ellipse in its rectangle.
    /// </summary>
    internal sealed class FillCommand
    {
        public OcColor Color { get; init; }

        public RectF Rect { get; init; }

        public void PerformCommand(ICanvas canvas)
        {
            canvas.FillColor = Color.AsMaui;
            canvas.FillEllipse(Rect);
        }
    }

    /// <summary>
    /// Fills the left half of a horizontal bar, or the right half of an ahead bar, in the current
    /// fill colour; an outer bar is outlined instead.
    /// </summary>
    internal sealed class DrawXCommand
    {
        public RectF? HorizontalBar { get; init; }

        public RectF? AheadBar { get; init; }

        public bool IsInner { get; init; }

        public void PerformCommand(ICanvas canvas)
        {
            RectF bar = HorizontalBar ?? AheadBar ?? RectF.Zero;
            var half = new RectF(HorizontalBar.HasValue ? bar.Left : bar.Center.X, bar.Top, bar.Width * 0.5F, bar.Height);
            if (IsInner)
            {
                canvas.FillRectangle(half);
            }
            else
            {
                canvas.DrawRectangle(half);
            }
        }
    }

    /// <summary>
    /// Fills a bar of half the inner width from its left edge, centred on the face.
    /// </summary>
    internal sealed class DrawRectangleCommand
    {
        public float LeftX { get; init; }

        public float YFace { get; init; }

        public float BarHeight { get; init; }

        public float HalfInnerWidth { get; init; }

        public void PerformCommand(ICanvas canvas) => canvas.FillRectangle(LeftX, YFace - BarHeight * 0.5F, HalfInnerWidth, BarHeight);
    }

    /// <summary>
    /// Outlines the left or the right half of the outer bar.
    /// </summary>
    internal sealed class DrawOuterRectangleCommand
    {
        public float LeftX { get; init; }

        public float YFace { get; init; }

        public float BarHeight { get; init; }

        public float HalfOuterWidth { get; init; }

        public bool IsLeft { get; init; }

        public void PerformCommand(ICanvas canvas) => canvas.DrawRectangle(LeftX, YFace - BarHeight * 0.5F, HalfOuterWidth, BarHeight);
    }

    /// <summary>
    /// The glass highlights at the top and the bottom of a square gauge's face.
    /// </summary>
    internal sealed class FaceBorder
    {
        public PathF UpperArcPath { get; set; }

        public PathF LowerArcPath { get; set; }

        public static PathF Circle(float centerX, float centerY, float width, float height)
        {
            var path = new PathF();
            path.AppendEllipse(centerX - width * 0.5F, centerY - height * 0.5F, width, height);
            return path;
        }

        public void PerformCommand(ICanvas canvas)
        {
            canvas.StrokeColor = Microsoft.Maui.Graphics.Colors.White.WithAlpha(0.2F);
            canvas.DrawPath(UpperArcPath);
            canvas.DrawPath(LowerArcPath);
        }
    }

    /// <summary>
    /// The images of a gauge's background parts, by name, kept from one draw to the next.
    /// </summary>
    internal sealed class CircularBackground
    {
        private readonly Dictionary<string, Microsoft.Maui.Graphics.IImage> images = new();

        /// <summary>
        /// Until images are kept, each part is drawn afresh.
        /// </summary>
        public bool RefreshNeeded => images.Count == 0;

        public bool IsByteArray(string name) => images.ContainsKey(name);

        public Microsoft.Maui.Graphics.IImage GetImage(string name) => images[name];
    }
}
