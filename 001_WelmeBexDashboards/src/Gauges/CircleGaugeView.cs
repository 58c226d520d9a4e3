/*
 * Base for round gauges. It paints a rim in the shown warning's colour, or else the style's rim
 * colour, then the face, a hook for subclasses and a translucent glass shine, over a circular
 * shadowed backdrop. The rim's path is built once from the content rectangle and kept until
 * Deflate or a size change clears it, so the next draw after either rebuilds it.
 */
using Microsoft.Maui.Graphics;

using WelmeBex.Core.Graphics;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;

using Color = Microsoft.Maui.Graphics.Color;
using Colors = Microsoft.Maui.Graphics.Colors;

namespace WelmeBex.Dashboards.Gauges;

public abstract partial class CircleGaugeView : GaugeView
{
    #region Private Fields
    /// <summary>
    /// Cached rim path; null means it is rebuilt from the current drawing rectangles on the next
    /// draw.
    /// </summary>
    private PathF? outerRimPath;
    /// <summary>
    /// Set to the same path object as outerRimPath when the path is built.
    /// </summary>
    private PathF? middleRimPath;
    /// <summary>
    /// Cleared at the end of each DrawBackground, while Invalidate sets the base class's
    /// RedrawBackground property instead.
    /// </summary>
    protected bool redrawBackground;
    private readonly GaugeConfiguration configuration;

    /// <summary>
    /// The images of the background kept between draws; none are kept here, so each draw paints
    /// the background afresh.
    /// </summary>
    private protected CircularBackground circularBackground = new();
    #endregion

    protected CircleGaugeView(PlatformContext context, GaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        : base(context, configuration, dashboardPreferences, messageLogService)
    {
        this.configuration = configuration;
    }

    /// <summary>
    /// The radii of the rim's outside and inside, as parts of the face's radius.
    /// </summary>
    protected static float OuterRadius => 1.0F;

    /// <summary>
    /// The inner radius is 0.9 of the outer.
    /// </summary>
    protected static float InnerRadius => OuterRadius * 0.9F;

    /// <summary>
    /// The colour that text on the face is drawn against.
    /// </summary>
    protected OcColor FrameColor => configuration.Style.FaceColor;

    #region Protected Methods
    public override void Deflate()
    {
        // Drops the cached rim paths before the base deflates.
        cleanupResources();
        base.Deflate();
    }

    private void cleanupResources()
    {
        outerRimPath = null;
        middleRimPath = null;
    }

    public void Invalidate(bool redrawBackground)
    {
        // Records whether the background is to be repainted, then asks the base to invalidate the
        // view.
        RedrawBackground = redrawBackground;
        base.Invalidate();
    }

    #region Private Methods
    /// <summary>
    /// Builds the rim paths when they are missing and fills them. No canvas state is saved here, so
    /// the fill colour stays set afterwards.
    /// </summary>
    private void drawRim(ICanvas canvas, in DrawingRects drawingRects)
    {
        generateRimsPathsIfNull(drawingRects);

        // A gauge in a warning shows the warning's colour on its rim.
        canvas.FillColor = ShownWarning?.WarningColor ?? configuration.Style.RimColor;
        canvas.FillPath(outerRimPath);
        canvas.FillPath(middleRimPath);
    }

    private void drawFace(ICanvas canvas, in DrawingRects drawingRects)
    {
        // The face's radius is half the content's width; it is centred that far from Left and
        // halfway down the height.
        var circleRadius = drawingRects.GaugeContent.Width / 2;
        var circleCenter = new PointF(
            drawingRects.GaugeContent.Left + circleRadius,
            drawingRects.GaugeContent.Top + (drawingRects.GaugeContent.Height / 2));

        canvas.SaveState();

        canvas.FillColor = configuration.Style.FaceColor;
        canvas.FillCircle(circleCenter.X, circleCenter.Y, circleRadius);

        canvas.RestoreState();
    }

    /// <summary>
    /// Rotates the canvas 20 degrees about the centre, then fills a four-sided shine in white at 20
    /// % alpha with a matching shadow.
    /// </summary>
    private void drawGlassEffect(ICanvas canvas, in DrawingRects drawingRects)
    {
        var width = drawingRects.GaugeContent.Width;
        const float startAngle = 135;
        const float endAngle = 340;
        const int shineRadius = 4;
        const int margin = 4;

        canvas.SaveState();
        canvas.Rotate(20, drawingRects.GaugeContent.Center.X, drawingRects.GaugeContent.Center.Y);

        // Shine 1
        var multipleInner = 0.90f;
        var sLen = Math.Abs(endAngle - startAngle);

        var innerSquare = new Ellipse(drawingRects.GaugeContent.Center, width * multipleInner, width * multipleInner);

        var multipleOuter = multipleInner;
        var outerSquare = new Ellipse(
            drawingRects.GaugeContent.Center,
            width * multipleOuter,
            width * multipleOuter);

        // A start of −135 degrees plus a 205-degree sweep puts each point at 70 degrees
        // counter-clockwise from the right: x = centre + 0.45·width·cos 70°, y = centre −
        // 0.45·width·sin 70°.
        var a = startAngle * (Math.PI / 180);
        var b = sLen * (Math.PI / 180);

        var innerEllipseRect = innerSquare.DegreePoint(-a, b);
        var outerEllipseRect = outerSquare.DegreePoint(-a, b);

        var fillColor = Colors.White.WithAlpha(.2f);
        canvas.SetShadow(new SizeF(shineRadius, shineRadius), shineRadius, fillColor);

        var path = new PathF();
        path.MoveTo(innerEllipseRect);
        path.LineTo(outerEllipseRect);
        // The last two corners sit at x = 4 in canvas coordinates, 8 above the outer point's
        // height and 6 below the inner point's.
        path.LineTo(margin, outerEllipseRect.Y - (shineRadius * 2));
        path.LineTo(margin, innerEllipseRect.Y + shineRadius + 2);

        canvas.FillColor = fillColor;
        canvas.FillPath(path);

        canvas.RestoreState();
    }

    private void generateRimsPathsIfNull(in DrawingRects drawingRects)
    {
        if (outerRimPath == null)
        {
            var path = new PathF();

            // Outer rim
            var outerBorderOffset = drawingRects.GaugeContent.Height * 0.0953F;
            path.MoveTo(
                drawingRects.GaugeContent.Left + outerBorderOffset,
                drawingRects.GaugeContent.Bottom - outerBorderOffset);
            path.LineTo(
                drawingRects.GaugeContent.Right - outerBorderOffset,
                drawingRects.GaugeContent.Bottom - outerBorderOffset);
            path.LineTo(
                drawingRects.GaugeContent.Right - outerBorderOffset,
                drawingRects.GaugeContent.Top + outerBorderOffset);
            // An arc about the content centre, one unit inside half the width, between 45 and 225
            // degrees, follows the three straight edges before Close joins the path back to its
            // start.
            path.Arc(
                new PointF(
                    drawingRects.GaugeContent.Left + (drawingRects.GaugeContent.Width / 2F),
                    drawingRects.GaugeContent.Top + (drawingRects.GaugeContent.Height / 2F)),
                (drawingRects.GaugeContent.Width / 2F) - 1f,
                45,
                225);
            path.Close();

            outerRimPath = path;
            middleRimPath = outerRimPath;
        }
    }
    #endregion
    #endregion
    #region Protected Methods
    /// <summary>
    /// Rim, face, subclass additions and glass are painted in that order, each over the last.
    /// </summary>
    protected override void DrawBackground(ICanvas canvas, in DrawingRects drawingRects)
    {
        drawRim(canvas, drawingRects);
        drawFace(canvas, drawingRects);

        DrawAdditionalBackground(canvas, drawingRects);

        drawGlassEffect(canvas, drawingRects);
        redrawBackground = false;
    }

    protected override void DrawBackdrop(ICanvas canvas, in DrawingRects drawingRects, Color color)
    {
        canvas.SaveState();

        // A shadowed circle of ShadowColor with a radius of two thirds of the gauge width, then a
        // fixed-colour circle with a radius of half the width, both about the gauge's centre.
        canvas.SetShadow(new SizeF(5, 5), 10, new Color(0f, 0, 0, .8f));

        canvas.FillColor = ShadowColor;
        canvas.FillCircle(
            drawingRects.Gauge.X + (drawingRects.Gauge.Width / 2),
            drawingRects.Gauge.Y + (drawingRects.Gauge.Height / 2),
            Convert.ToSingle(drawingRects.Gauge.Width) * 2 / 3);

        canvas.FillColor = Color.FromArgb("#394243");
        canvas.FillCircle(
            drawingRects.Gauge.X + (drawingRects.Gauge.Width / 2),
            drawingRects.Gauge.Y + (drawingRects.Gauge.Height / 2),
            drawingRects.Gauge.Width / 2);

        canvas.RestoreState();
    }

    /// <summary>
    /// Empty by default; a subclass's drawing here lands between the face and the glass.
    /// </summary>
    protected virtual void DrawAdditionalBackground(ICanvas canvas, in DrawingRects drawingRects)
    {
    }

    protected override void OnSizeChanged()
    {
        // A new size clears the cached rim paths so the next draw rebuilds them at that size.
        cleanupResources();
        base.OnSizeChanged();
    }

    #endregion
}

/// <summary>
/// An ellipse about a centre, for finding points on it.
/// </summary>
internal sealed class Ellipse(PointF center, float width, float height)
{
    /// <summary>
    /// The point at the end of a sweep from the start angle, in radians, counter-clockwise from
    /// the right.
    /// </summary>
    public PointF DegreePoint(double start, double sweep) =>
        new((float)(center.X + (width / 2 * Math.Cos(start + sweep))), (float)(center.Y - (height / 2 * Math.Sin(start + sweep))));
}
