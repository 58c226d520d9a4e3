/*
 * Base for square gauges. It draws a rim in the panel tint with a dark disc and side bars, and,
 * when the configuration belongs to a clock, a round face with an optional glass effect. Rim and
 * face are drawn afresh when circularBackground needs a refresh or holds no "RIM" or "FACE" image;
 * otherwise the cached image is drawn over the whole surface. Sizes are parts of the face width:
 * the outer radius is 1 and the inner 0.9, so a face 200 wide has half-widths of 100 and 90.
 */
using WelmeBex.Core.Graphics;
using Convert = WelmeBex.Maui.Graphics.Convert;
using WelmeBex.OBD2.Colors;
using Microsoft.Maui.Graphics;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;

using Color = WelmeBex.Core.Graphics.Color;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Square implementation base class for gauge views.
  /// </summary>
  public abstract class SquareGaugeView : GaugeView
  {
    #region Fields

    internal static readonly float OuterRadius = 1;
    private float InnerRadius => OuterRadius * 0.90f;

    /// <summary>
    /// Set by ForceRedraw and Deflate.
    /// </summary>
    protected bool redrawBackground;

    /// <summary>
    /// The cache of drawn images, replaced with a new one by Deflate.
    /// </summary>
    private CircularBackground circularBackground = new();

    protected SquareGaugeView(PlatformContext context, GaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
      : base(context, configuration, dashboardPreferences, messageLogService)
    {
    }

    #endregion

    #region Public overridden methods

    public void ForceRedraw()
    {
      redrawBackground = true;
    }

    public override void Deflate()
    {
      base.Deflate();
      circularBackground = new CircularBackground();
      redrawBackground = true;
    }

    #endregion

    #region Protected overridden methods

    protected override void DrawBackground(ICanvas canvas, in DrawingRects drawingRects)
    {
      drawRim(canvas, drawingRects);
      drawFace(canvas, drawingRects);
    }

    #endregion

    # region Private drawing methods

    /// <summary>
    /// Drawing order: the outer square in the panel tint, or GraySteel when there is none; a dark
    /// disc of the inner radius; a translucent overlay over the square; then the left and right bar
    /// pieces. Bars are 20% of the inner or outer diameter tall, which is 36 and 40 for a face 200
    /// wide.
    /// </summary>
    private void drawRim(ICanvas canvas, in DrawingRects drawingRects)
    {
      var colorOutside = new Color(0xFF4A4A4A);
      var submenuColor = new Color(0xCC4A4A4A);

      if (circularBackground.RefreshNeeded || !circularBackground.IsByteArray("RIM"))
      {
        // PanelColor is optional, and ComposeColor.Parse reads its value when it is present.
        var tintColor = GaugeController.Configuration.Style.PanelColor;
        var innerRadius = InnerRadius;
        var outerRadius = OuterRadius;

        var halfInnerWidth = drawingRects.FaceRect.Width * innerRadius / 2;
        var halfOuterWidth = drawingRects.FaceRect.Width * outerRadius / 2;
        var innerRect = new RectF(drawingRects.FaceOrigin.X - halfInnerWidth, drawingRects.FaceOrigin.Y - halfInnerWidth, halfInnerWidth * 2, halfInnerWidth * 2);
        var outerRect = new RectF(drawingRects.FaceOrigin.X - halfOuterWidth, drawingRects.FaceOrigin.Y - halfOuterWidth, halfOuterWidth * 2, halfOuterWidth * 2);
        var outsideFillCommand = new FillCommand
        {
          Color = tintColor != null ? ComposeColor.Parse(tintColor.Value).Color : OcColor.FromEtchedColor(EtchedColor.GraySteel),
          Rect = outerRect
        };

        outsideFillCommand.PerformCommand(canvas);
        canvas.FillColor = Convert.ToColor(colorOutside);
        canvas.FillCircle(drawingRects.FaceOrigin, halfInnerWidth);

        var submenuFillCommand = new FillCommand
        {
          Color = submenuColor,
          Rect = outerRect
        };

        submenuFillCommand.PerformCommand(canvas);
        canvas.FillColor = Convert.ToColor(OcColor.FromEtchedColor(EtchedColor.DarkGray));

        var barHeightInner = drawingRects.FaceRect.Width * innerRadius * 0.2f;
        var barHeightOuter = drawingRects.FaceRect.Width * outerRadius * 0.2f;
        var horizontalBarInner = new RectF(innerRect.Left, drawingRects.FaceOrigin.Y - (barHeightInner / 2), innerRect.Width, barHeightInner);
        var horizontalBarOuter = new RectF(outerRect.Left, drawingRects.FaceOrigin.Y - (barHeightOuter / 2), outerRect.Width, barHeightOuter);

        var leftCommandInner = new DrawXCommand
        {
          HorizontalBar = horizontalBarInner,
          IsInner = true
        };

        var leftCommandOuter = new DrawXCommand
        {
          HorizontalBar = horizontalBarOuter,
          IsInner = false
        };

        var drawRectangleCommandLeft = new DrawRectangleCommand
        {
          LeftX = drawingRects.FaceOrigin.X - halfOuterWidth,
          YFace = drawingRects.FaceOrigin.Y,
          BarHeight = barHeightInner,
          HalfInnerWidth = halfInnerWidth
        };

        // Each side draws the inner X piece, then the rectangle, then the outer X piece, so later
        // pieces lie over earlier ones.
        leftCommandInner.PerformCommand(canvas);
        drawRectangleCommandLeft.PerformCommand(canvas);
        leftCommandOuter.PerformCommand(canvas);

        // The right side uses AheadBar where the left uses HorizontalBar, and its rectangle starts
        // at the centre.
        var aheadCommandInner = new DrawXCommand
        {
          AheadBar = horizontalBarInner,
          IsInner = true
        };

        var aheadCommandOuter = new DrawXCommand
        {
          AheadBar = horizontalBarOuter,
          IsInner = false
        };

        var drawRectangleCommandRight = new DrawRectangleCommand
        {
          LeftX = drawingRects.FaceOrigin.X,
          YFace = drawingRects.FaceOrigin.Y,
          BarHeight = barHeightInner,
          HalfInnerWidth = halfInnerWidth
        };

        aheadCommandInner.PerformCommand(canvas);
        drawRectangleCommandRight.PerformCommand(canvas);
        aheadCommandOuter.PerformCommand(canvas);

        var drawOuterRectangleCommandLeft = new DrawOuterRectangleCommand
        {
          LeftX = drawingRects.FaceOrigin.X - halfOuterWidth,
          YFace = drawingRects.FaceOrigin.Y,
          BarHeight = barHeightOuter,
          HalfOuterWidth = halfOuterWidth,
          IsLeft = true
        };

        var drawOuterRectangleCommandRight = new DrawOuterRectangleCommand
        {
          LeftX = drawingRects.FaceOrigin.X,
          YFace = drawingRects.FaceOrigin.Y,
          BarHeight = barHeightOuter,
          HalfOuterWidth = halfOuterWidth,
          IsLeft = false
        };

        // The outer rectangles go last, over everything drawn before them.
        drawOuterRectangleCommandLeft.PerformCommand(canvas);
        drawOuterRectangleCommandRight.PerformCommand(canvas);
      }
      else
      {
        canvas.DrawImage(circularBackground.GetImage("RIM"), drawingRects.Surface.Left, drawingRects.Surface.Top, drawingRects.Surface.Width, drawingRects.Surface.Height);
      }
    }

    private void drawFace(ICanvas canvas, in DrawingRects drawingRects)
    {
      // Only a clock has a face here; other square gauges draw their own backdrop.
      if (GaugeController.Configuration is not ClockGaugeConfiguration configuration)
      {
        return;
      }

      if (circularBackground.RefreshNeeded || !circularBackground.IsByteArray("FACE"))
      {
        // The face colour is the clock frame's inner background.
        DrawBackdrop(canvas, drawingRects, configuration.Style.Frame.InnerBackgroundColor);
        drawGlassEffect(canvas, drawingRects);
      }
      else
      {
        canvas.DrawImage(circularBackground.GetImage("FACE"), drawingRects.Surface.Left, drawingRects.Surface.Top, drawingRects.Surface.Width, drawingRects.Surface.Height);
      }
    }

    /// <summary>
    /// Fills a disc of the outer radius in the panel tint, then a disc of the inner radius in the
    /// given colour. This leaves a ring one tenth of the face's half-width wide, 10 for a face 200
    /// wide.
    /// </summary>
    protected override void DrawBackdrop(ICanvas canvas, in DrawingRects drawingRects, Microsoft.Maui.Graphics.Color color)
    {
      var tintColor = GaugeController.Configuration.Style.PanelColor;
      var innerRadius = InnerRadius;
      var outerRadius = OuterRadius;
      var halfWidth = drawingRects.FaceRect.Width * innerRadius / 2;
      var innerRectOuter = new RectF(drawingRects.FaceOrigin.X - halfWidth, drawingRects.FaceOrigin.Y - halfWidth, halfWidth * 2, halfWidth * 2);
      var halfOuterWidth = drawingRects.FaceRect.Width * outerRadius / 2;
      var outerRect = new RectF(drawingRects.FaceOrigin.X - halfOuterWidth, drawingRects.FaceOrigin.Y - halfOuterWidth, halfOuterWidth * 2, halfOuterWidth * 2);
      canvas.FillColor = tintColor != null ? Convert.ToColor(ComposeColor.Parse(tintColor.Value).Color) : Convert.ToColor(OcColor.FromEtchedColor(EtchedColor.GraySteel));
      canvas.FillCircle(outerRect.Center, halfOuterWidth);
      canvas.FillColor = color;
      canvas.FillCircle(innerRectOuter.Center, halfWidth);
    }

    private void drawGlassEffect(ICanvas canvas, in DrawingRects drawingRects)
    {
      // The cast holds because drawFace calls this only after checking for a clock configuration.
      var configuration = (ClockGaugeConfiguration)GaugeController.Configuration;

      if (configuration.Style.Frame.GlassEffect)
      {
        var innerRadius = InnerRadius;
        var halfInnerWidth = drawingRects.FaceRect.Width * innerRadius / 2;
        var borderColor = configuration.Style.Frame.InnerBorderColor;
        var faceBorder = new FaceBorder();
        // Two circles, one centred on the top edge of the surface and one on its bottom edge, each
        // sized by 1.9 and 1.1 times the inner half-width, give the shape that FaceBorder draws.
        faceBorder.UpperArcPath = FaceBorder.Circle(drawingRects.FaceOrigin.X, 0, halfInnerWidth * 1.9f, halfInnerWidth * 1.1f);
        faceBorder.LowerArcPath = FaceBorder.Circle(drawingRects.FaceOrigin.X, drawingRects.Surface.Height, halfInnerWidth * 1.9f, halfInnerWidth * 1.1f);
        faceBorder.PerformCommand(canvas);
      }
    }

    #endregion
  }
}
