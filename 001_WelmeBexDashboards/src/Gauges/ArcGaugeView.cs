/*
 * Draws a gauge whose scale runs along an arc between the style's start and end angles, using the
 * values held in an ArcGaugeConfiguration. Each incoming value passes through a single-pole filter
 * and optional rounding before it is stored. DrawBackground paints, in order, the rim band, the
 * coloured ranges, the ticks and labels with the passive and active arcs, the face and, unless the
 * gauge is deflated, the value text. DrawForeground then adds the title and unit lines letter by
 * letter on a circle. Later steps paint over earlier ones where they overlap, and a configuration
 * change calls ForceRedraw, which deflates the view.
 */
using System.Runtime.InteropServices;
using WelmeBex.OBD2.Filter;

using Microsoft.Maui.Graphics;

using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards.Gauges;

public sealed partial class ArcGaugeView : GaugeView
{
    #region Private Fields
    /// <summary>
    /// NaN marks that no value has been drawn. Deflate and ForceRedraw reset it to NaN,
    /// ForceCurrentValue sets it to the current value and SetLastValueForEffect sets it to zero.
    /// </summary>
    private double lastDrawnValue = double.NaN;
    private double currentValue;
    /// <summary>
    /// Smooths each value given to CurrentValue; its pole is set through FilterPole.
    /// </summary>
    private readonly SinglePoleIIRFilter filter = new SinglePoleIIRFilter();
    /// <summary>
    /// Share of the scale's size used for the inner arcs' radius and for the face's diameter; with
    /// 0.707, a scale size of 200 puts the inner arcs at about 141.
    /// </summary>
    private const float ArcRadiusMultiplier = 0.707f;
    /// <summary>
    /// Minor ticks per major step; drawScale treats every fifth tick it draws as a labelled major
    /// tick.
    /// </summary>
    private const int NumberOfMinorTicks = 4;
    private const float MeasureStringScaleFactor = 1.25f;
    private readonly ArcGaugeConfiguration configuration;
    #endregion

    #region Constructor and Initialisation
    public ArcGaugeView(PlatformContext context, ArcGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        : base(context, configuration, dashboardPreferences, messageLogService)
    {
        this.configuration = configuration;
        // Each change of the configuration then runs ForceRedraw.
        configuration.ConfigurationChanged += configuration_ConfigurationChanged;
    }

    /// <summary>
    /// An arc gauge draws once it has a size and is shown, or is being edited.
    /// </summary>
    public override bool DoDrawingActivities() => Width > 0 && Height > 0 && (IsVisible || IsEditModeEnabled);

    /// <summary>
    /// Height over width of the design size, with ScalingHeight as its inverse; both scale the
    /// content rectangle before the smaller side is taken. With the 200 by 200 design both ratios
    /// are 1, so the drawing methods use the content rectangle as it is.
    /// </summary>
    private float ScalingWidth
    {
        get { return Configuration.DesignHeight / Configuration.DesignWidth; }
    }

    private float ScalingHeight
    {
        get { return Configuration.DesignWidth / Configuration.DesignHeight; }
    }

    /// <summary>
    /// A new style object is built on each read: a plain radial frame with a backdrop 1.2 times the
    /// gauge's size.
    /// </summary>
    protected override GaugeFrameStyle FrameStyle
    {
        get
        {
            return new GaugeFrameStyle
            {
                BackdropPercentageSize = 1.2f,
                DrawBackdrop = true,
                Style = GaugeFrameStyle.RadialFrameStyle.Plain,
            };
        }
    }
    #endregion
    #region Public Properties
    public ArcGaugeConfiguration Configuration
    {
        get { return configuration; }
    }

    public override double CurrentValue
    {
        get => currentValue;
        set
        {
            // Filters first and then rounds the filtered value: with DecimalPlaces 2, a filtered
            // 12.3456 is stored as 12.35. The getter returns the stored value, not the raw input.
            var filteredValue = filter.GetFilteredValue(value);
            currentValue = Configuration.RoundToDecimalPlaces
                ? double.Round(filteredValue, Configuration.DecimalPlaces)
                : filteredValue;
        }
    }

    public override double FilterPole
    {
        // Reads back the base class's Pole, while the setter writes only to this view's filter.
        get => Pole;
        set { filter.Pole = value; }
    }

    /// <summary>
    /// Angles are in degrees clockwise from the top, which is how Polar, DrawTextOnArc and
    /// createArcPath read them.
    /// </summary>
    public float AngleStart
    {
        get { return configuration.Style.AngleStart; }
    }

    public float AngleEnd
    {
        get { return configuration.Style.AngleEnd; }
    }
    #endregion
    #region Public Methods
    public override void Deflate()
    {
        // Clears the last drawn value before the base deflates the gauge.
        lastDrawnValue = double.NaN;
        base.Deflate();
    }

    public void SetLastValueForEffect()
    {
        lastDrawnValue = 0;
    }

    public override void FinalizeLayoutSize(ref double suggestedWidth, ref double suggestedHeight)
    {
        base.FinalizeLayoutSize(ref suggestedWidth, ref suggestedHeight);

        // Only the default frame type is resized here; other frames keep the size the base class
        // suggested.
        if (configuration.Style.Frame.FrameType == FrameType.Default)
        {
            if (configuration.GaugeType == GaugeType.Horizontal)
            {
                // A horizontal gauge with no width yet takes its WidthRequest when finite,
                // otherwise the design width, and derives its height from that.
                if (suggestedWidth == 0)
                {
                    suggestedWidth = double.IsFinite(WidthRequest) ? WidthRequest : Configuration.DesignWidth;
                    suggestedHeight = ScalingHeight * suggestedWidth;
                    return;
                }
            }

            // With no height yet, the height comes from HeightRequest when finite, otherwise the
            // design height, and the width is derived from it.
            if (suggestedHeight == 0)
            {
                suggestedHeight = double.IsFinite(HeightRequest) ? HeightRequest : Configuration.DesignHeight;
                suggestedWidth = ScalingWidth * suggestedHeight;
                return;
            }

            // With both sizes known, width follows height and height then follows the new width;
            // with ratios of 1, a suggested 300 by 200 becomes 200 by 200.
            suggestedWidth = ScalingWidth * suggestedHeight;
            suggestedHeight = ScalingHeight * suggestedWidth;
        }
    }

    public void ForceCurrentValue()
    {
        lastDrawnValue = CurrentValue;
    }

    private void configuration_ConfigurationChanged(object sender, EventArgs e)
    {
        ForceRedraw();
    }

    public void ForceRedraw()
    {
        // Deflate clears the last drawn value again before it calls the base.
        lastDrawnValue = double.NaN;
        Deflate();
    }

    #region Private Methods
    /// <summary>
    /// The rim is a band whose outer radius is half the smaller scaled side. Its width is that
    /// radius times one less the style's OuterArcWidthMultiplier: a radius of 100 and a multiplier
    /// of 0.9 give a band 10 wide.
    /// </summary>
    private void drawRim(ICanvas canvas, in DrawingRects drawingRects)
    {
        var width = ScalingWidth * drawingRects.GaugeContent.Width;
        var height = ScalingHeight * drawingRects.GaugeContent.Height;

        var rimWidth = (width > height ? height : width) / 2;

        canvas.SaveState();
        canvas.FillColor = configuration.Style.RimColor;

        var path = createArcPath(
            drawingRects.GaugeContent.Center,
            rimWidth,
            configuration.Style.AngleStart,
            configuration.Style.AngleEnd,
            rimWidth * (1 - configuration.Style.OuterArcWidthMultiplier));
        canvas.FillPath(path);

        canvas.RestoreState();
    }

    /// <summary>
    /// Draws the ticks and labels from the end angle back toward the start. It then draws the
    /// passive arc over the whole sweep and the active arc from the start angle to the current
    /// value.
    /// </summary>
    private void drawScale(ICanvas canvas, in DrawingRects drawingRects)
    {
        var width = ScalingWidth * drawingRects.GaugeContent.Width;
        var height = ScalingHeight * drawingRects.GaugeContent.Height;

        var scaleWidth = width > height ? height : width;
        var scaleWidthInner = scaleWidth * ArcRadiusMultiplier;

        var center = drawingRects.GaugeContent.Center;
        // Turns a radius and an angle in degrees clockwise from the top into a point: 0 is
        // straight above the centre and 90 is to its right.
        PointF Polar(double radius, double theta) =>
            new(
                (float)(center.X + (radius * Math.Sin(theta / 180 * Math.PI))),
                (float)(center.Y - (radius * Math.Cos(theta / 180 * Math.PI))));

        // The label count is used only to test whether it exceeds five, which adds one tick; the
        // variable is then reused as the running tick counter.
        var counter = configuration.Style.LabelCount;

        canvas.SaveState();
        canvas.StrokeColor = configuration.TextColor;
        canvas.StrokeSize = 1F;
        canvas.FontSize = scaleWidth / 22;

        var adjustMinorTicks = true;
        // Without rounding, the adjustment applies only when 100 divided by the multiplier is an
        // exact multiple of the major step: with a 1x multiplier and a range of 0 to 100, 100 % 20
        // is 0, so it applies. With rounding it always applies.
        if (!Configuration.RoundToDecimalPlaces)
        {
            var multiplierValue = Configuration.ValueMultiplier switch
            {
                ValueMultiplier.TenFold => 10m,
                ValueMultiplier.OneHundredFold => 100m,
                _ => 1m,
            };
            adjustMinorTicks = (double)(100m / multiplierValue) % Configuration.MajorIncrement == 0;
        }

        var majorStep = Configuration.MajorIncrement;
        // With the adjustment, each label step is a hundredth of MinorIncrement.
        var minorStep = adjustMinorTicks ? Configuration.MinorIncrement / 100 : Configuration.MinorIncrement;

        // Example: a range of 0 to 100 gives a major step of 20, (int)(100 / 20) + 1 = 6 and 4 × 6
        // − 1 = 23, or 24 when the label count exceeds five. The loop draws minorTicks + 1 ticks,
        // spaced 1/(minorTicks + 1) of the sweep apart.
        var minorTicks = NumberOfMinorTicks * ((int)((Configuration.MaxValue - Configuration.MinValue) / majorStep) +
            1) - 1 + (counter > NumberOfMinorTicks + 1 ? 1 : 0);
        var minorStepDifference = 1f / (minorTicks + 1);

        var angleEnd = (AngleEnd - AngleStart);
        counter = 1;
        // Starts at normalized value 1, the end angle, and stops one spacing above the start
        // angle, so no tick is drawn at the start angle itself.
        for (var minorTick = minorTicks + 1; minorTick > 0; minorTick--)
        {
            var normalizedValue = minorTick * minorStepDifference;
            var theta = AngleStart + (normalizedValue * angleEnd);

            var outer = Polar(scaleWidth, theta);

            // The first tick drawn, at the end angle, is labelled MinValue, and each tick further
            // back adds four label steps.
            var label = Configuration.MinValue +
                minorStep * (NumberOfMinorTicks * ((minorTicks + 1) - minorTick));

            // Every fifth tick drawn is a labelled major tick and the others are minor. Tick
            // depths are half the major or minor step, in the scale's value units, taken off the
            // radius.
            if (counter % (NumberOfMinorTicks + 1) == 0)
            {
                // Draw major tick
                canvas.DrawLine(Polar(scaleWidth, theta), Polar(scaleWidth - (majorStep / 2), theta));

                var pos = Polar(scaleWidth - (majorStep * 1.5f), theta);

                canvas.DrawString(
                    $"{label}",
                    pos.X,
                    pos.Y,
                    HorizontalAlignment.Center);
            }
            else
            {
                // Draw minor tick
                canvas.DrawLine(outer, Polar(scaleWidth - (minorStep / 2), theta));
            }

            counter++;
        }

        // Draw inner arcs
        var path = createArcPath(
            drawingRects.GaugeContent.Center,
            scaleWidth * ArcRadiusMultiplier,
            configuration.Style.AngleStart,
            configuration.Style.AngleEnd,
            Configuration.InnerArcWidth);
        // Butt caps end each stroke flat at its endpoint, so the arc does not run past its angles.
        canvas.StrokeLineCap = LineCap.Butt;
        // A transparent passive colour skips the full-length arc.
        if (configuration.Style.PassiveArcColor != Colors.Transparent)
        {
            canvas.StrokeColor = configuration.Style.PassiveArcColor;
            canvas.DrawPath(path);
        }

        // The share of the range the current value covers: 30 on a 0 to 100 scale gives 0.3, so
        // with angles from −135 to 135 the active arc ends at −135 + 0.3 × 270 = −54. Values
        // outside the range give angles past either end.
        var normalizedCurrentValue =
            (currentValue - Configuration.MinValue) / (Configuration.MaxValue - Configuration.MinValue);
        var currentArcAngle = AngleStart + (normalizedCurrentValue * angleEnd);
        path = createArcPath(
            drawingRects.GaugeContent.Center,
            ((float)scaleWidthInner / 2) - (scaleWidthInner * 0.01f),
            configuration.Style.AngleStart,
            (float)currentArcAngle,
            Configuration.InnerArcWidth);
        canvas.StrokeColor = configuration.Style.ActiveArcColor;
        canvas.DrawPath(path);

        canvas.RestoreState();
    }

    /// <summary>
    /// Draws the title, the units, the multiplier text and, for any multiplier other than x1, the
    /// display unit in brackets. Each is drawn letter by letter on a circle about the bottom of the
    /// gauge (180 degrees) and moved by its own offset.
    /// </summary>
    private void drawTitle(ICanvas canvas, in DrawingRects drawingRects)
    {
        var width = ScalingWidth * drawingRects.GaugeContent.Width;
        var height = ScalingHeight * drawingRects.GaugeContent.Height;

        var wScale = width > height ? height : width;

        canvas.SaveState();
        canvas.FontColor = configuration.TextColor;
        // The canvas does not give its font size back, so the sizes are worked out here.
        var fontSize = wScale / 12 * (configuration.GaugeType == GaugeType.Vertical ? 3 : 2);
        canvas.FontSize = wScale / 24;

        const float theta = 180;
        var radius = (wScale * ArcRadiusMultiplier) - ((wScale - fontSize) / 2);

        // The style's name replaces the configuration's title when it has one.
        var text = string.IsNullOrEmpty(configuration.Style.Name)
            ? configuration.Title
            : configuration.Style.Name;
        DrawTextOnArc(
            canvas,
            drawingRects,
            fontSize * 1.5f,
            text,
            radius,
            theta,
            1,
            new PointF(0, wScale * 0.06f));

        fontSize = 0.01F;
        var response = string.Empty;
        // Only ×10, ×100 and a custom multiplier get text. With any other multiplier the line
        // stays empty and DrawTextOnArc returns at once.
        switch (configuration.ValueMultiplier)
        {
            case ValueMultiplier.TenFold:
                response = "× 10";
                break;

            case ValueMultiplier.OneHundredFold:
                response = "× 100";
                break;

            case ValueMultiplier.Custom:
                response = $"{configuration.CustomUnits}";
                break;
        }

        canvas.SetFontSize(wScale / 15, configuration.FontDescription);
        // Offsets are in screen units with y growing downward: the units sit a quarter of the size
        // above the arc point, the multiplier text below it, and the display unit one line lower
        // still.
        var p = new PointF(0, -wScale / 4);
        DrawTextOnArc(
            canvas,
            drawingRects,
            wScale / 15,
            configuration.Units,
            radius,
            theta,
            1,
            p);

        canvas.SetFontSize(fontSize * 2, configuration.FontDescription);
        p.Y = (wScale / 4) - (wScale / 15);
        DrawTextOnArc(
            canvas,
            drawingRects,
            wScale / 15,
            response,
            radius,
            theta,
            1,
            p);

        if (configuration.ValueMultiplier != ValueMultiplier.x1)
        {
            canvas.SetFontSize(wScale / 20, configuration.FontDescription);
            p.Y += wScale / 15;
            DrawTextOnArc(
                canvas,
                drawingRects,
                wScale / 15,
                $"({configuration.DisplayUnit})",
                radius,
                theta,
                1,
                p);
        }

        canvas.RestoreState();
    }

    /// <summary>
    /// Places each character on the circle by its measured width. The widths sum to arclen, and
    /// each letter's centre, as a share of arclen, sets how far it turns from theta. Example: for
    /// two letters 10 wide, arclen is 20 and pt starts at −15, so the first letter lands at share
    /// −0.5, 90 degrees before theta, and the second at share 0, on theta.
    /// </summary>
    private void DrawTextOnArc(
        ICanvas canvas,
        in DrawingRects drawingRects,
        float fontSize,
        string text,
        float radius,
        float theta,
        float slantAngle,
        PointF textOffset)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        canvas.SaveState();

        canvas.SetFontSize(fontSize, configuration.FontDescription);

        // The circle used lies half a font size inside the given radius.
        radius -= fontSize / 2;

        double arclen = 0;
        var letters = text.ToCharArray();
        var widths = new float[text.Length];

        for (var i = 0; i < text.Length; ++i)
        {
            var a = canvas.GetStringSize(text[i].ToString(), configuration.FontDescription, fontSize, HorizontalAlignment.Center, VerticalAlignment.Center);
            widths[i] = a.Width;
            arclen += widths[i];
        }

        double percent = 0;
        var pt = -arclen / 2 - (canvas.GetStringSize(letters[0].ToString(), configuration.FontDescription, fontSize, HorizontalAlignment.Center, VerticalAlignment.Center).Width / 2);

        for (var i = 0; i < text.Length; ++i)
        {
            pt += widths[i] / 2;
            percent = pt / arclen;

            // percent, from -0.5 to 0.5, is a share of a half turn, in degrees as theta and as the
            // letter's rotation below.
            var theta_i = theta + (float)(percent * 180);

            var step = new PointF(
                drawingRects.GaugeContent.Center.X +
                (radius * (float)Math.Sin(theta_i / 180 * Math.PI)) + textOffset.X,
                drawingRects.GaugeContent.Center.Y -
                (radius * (float)Math.Cos(theta_i / 180 * Math.PI)) + textOffset.Y);
            // Each letter is turned about its own point by (share × 180 − 90) × slantAngle
            // degrees; the opposite turn after drawing restores the canvas for the next letter.
            canvas.Rotate((float)((percent * 180) - 90) * slantAngle, step.X, step.Y);
            canvas.DrawString(
                letters[i].ToString(),
                step.X,
                step.Y,
                HorizontalAlignment.Center);

            canvas.Rotate((float)-((percent * 180) - 90) * slantAngle, step.X, step.Y);

            pt += widths[i] / 2;
        }

        canvas.RestoreState();
    }

    /// <summary>
    /// Draws the current value with two decimals, rotated by the start angle about the point half
    /// the content's width and height from the origin, and raised a sixth of the size above that
    /// point.
    /// </summary>
    private void drawValue(ICanvas canvas, in DrawingRects drawingRects)
    {
        var width = ScalingWidth * drawingRects.GaugeContent.Width;
        var height = ScalingHeight * drawingRects.GaugeContent.Height;

        var wScale = width > height ? height : width;

        canvas.SaveState();
        canvas.FontColor = configuration.Style.TextColor;
        var fontSize = wScale / 12 * 2.5f;
        canvas.FontSize = fontSize;
        canvas.SetFontSize(fontSize, configuration.FontDescription);

        var theta = AngleStart;

        const float xOffset = 0;
        const float yOffset = -0.01F;

        var x = (drawingRects.GaugeContent.Width / 2f) + xOffset;
        var y = (drawingRects.GaugeContent.Height / 2f) + yOffset;

        var text = $"{CurrentValue:N2}";

        canvas.Rotate(theta, x, y);

        // Bottom text
        canvas.DrawString(
            text,
            x,
            y - (wScale / 6f),
            HorizontalAlignment.Center);

        canvas.RestoreState();
    }

    /// <summary>
    /// Ranges are given as percentages of the scale and turned into angles over the sweep: 25 to 50
    /// on a −135 to 135 sweep gives −67.5 to 0. A range given high to low is swapped first.
    /// </summary>
    private void drawRanges(ICanvas canvas, in DrawingRects drawingRects)
    {
        var width = ScalingWidth * drawingRects.GaugeContent.Width;
        var height = ScalingHeight * drawingRects.GaugeContent.Height;

        var rimWidth = (width > height ? height : width) / 2;

        canvas.SaveState();

        if (configuration.Style.ColoredRanges is not null)
        {
            foreach (var (color, startAngle, endAngle) in configuration.Style.ColoredRanges)
            {
                canvas.FillColor = color;
                var angleStartActual = AngleStart + (angleFromPercentage(startAngle) * (AngleEnd - AngleStart));
                var angleEndActual = AngleStart + (angleFromPercentage(endAngle) * (AngleEnd - AngleStart));

                if (angleStartActual > angleEndActual)
                {
                    (angleStartActual, angleEndActual) = (angleEndActual, angleStartActual);
                }

                var path = createArcPath(
                    drawingRects.GaugeContent.Center,
                    rimWidth,
                    angleStartActual < angleEndActual ? angleStartActual : angleEndActual,
                    angleStartActual > angleEndActual ? angleStartActual : angleEndActual,
                    Configuration.InnerArcWidth);
                // On Android, a line to the centre and a further close are added to the band's
                // path before it is filled.
                if (OperatingSystem.IsAndroid())
                {
                    path.LineTo(drawingRects.GaugeContent.Center);
                    path.Close();
                }

                canvas.FillPath(path);
            }
        }

        canvas.RestoreState();
    }

    /// <summary>
    /// The face is a filled circle whose diameter is the smaller scaled side times
    /// ArcRadiusMultiplier. It is painted after the scale, over any part of the scale inside that
    /// circle.
    /// </summary>
    private void drawFace(ICanvas canvas, in DrawingRects drawingRects)
    {
        canvas.SaveState();

        var width = ScalingWidth * drawingRects.GaugeContent.Width;
        var height = ScalingHeight * drawingRects.GaugeContent.Height;

        var wScale = (width > height ? height : width) * ArcRadiusMultiplier;
        var innerCircle = getInnerCircle(drawingRects.GaugeContent.Center, wScale);
        canvas.FillColor = configuration.Style.FaceColor;
        canvas.FillCircle(
            (float)innerCircle.CenterX,
            (float)innerCircle.CenterY,
            (float)innerCircle.Radius);

        canvas.RestoreState();
    }
    #endregion
    #region Protected Methods
    /// <summary>
    /// Each step paints over the ones before it. The value is drawn only while the gauge is not
    /// deflated, and the background is then marked as drawn.
    /// </summary>
    protected override void DrawBackground(ICanvas canvas, in DrawingRects drawingRects)
    {
        drawRim(canvas, drawingRects);
        drawRanges(canvas, drawingRects);
        drawScale(canvas, drawingRects);
        drawFace(canvas, drawingRects);

        if (!IsGaugeDeflated)
        {
            drawValue(canvas, drawingRects);
        }

        RedrawBackground = false;
    }

    protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
    {
        // The title and units are drawn only while the gauge is not deflated.
        if (!IsGaugeDeflated)
        {
            drawTitle(canvas, drawingRects);
        }
    }

    /// <summary>
    /// Paints two rounded rectangles, each three quarters of the width wide and inset an eighth
    /// from the left. The first is shadowed, in ShadowColor, starts 3/28 of the height down and is
    /// 3/7 of it tall; the second, in a fixed colour, starts a quarter down and is half the height
    /// tall. The corner radius is the smaller of a twentieth of the width and a twelfth of the
    /// height.
    /// </summary>
    protected override void DrawBackdrop(ICanvas canvas, in DrawingRects drawingRects, Color color)
    {
        canvas.SaveState();

        var radiusX = (float)Width / 20;
        var radiusY = (float)Height / 12;
        var radius = radiusX <= radiusY ? radiusX : radiusY;
        canvas.SetShadow(new SizeF(5, 5), 10, new Color(0f, 0, 0, 0.8f));

        canvas.FillColor = ShadowColor;
        canvas.FillRoundedRectangle(
            drawingRects.Gauge.X + (Convert.ToSingle(Width) * 1 / 8),
            (drawingRects.Gauge.Y + (Convert.ToSingle(Height) * 3 / 28)) - (radius / 5),
            Convert.ToSingle(Width) * 3 / 4,
            Convert.ToSingle(Height) * 3 / 7,
            radius * 2);

        canvas.FillColor = Color.FromArgb("#394243");
        canvas.FillRoundedRectangle(
            drawingRects.Gauge.X + (Convert.ToSingle(Width) * 1 / 8),
            (drawingRects.Gauge.Y + (Convert.ToSingle(Height) * 1 / 4)) - (radius / 5),
            Convert.ToSingle(Width) * 3 / 4,
            Convert.ToSingle(Height) / 2,
            radius);

        canvas.RestoreState();
    }
    #endregion
    /// <summary>
    /// A band of a ring from the start to the end angle, in degrees clockwise from the top,
    /// between the radius and the radius less the width; a radius below zero is the rim's.
    /// </summary>
    private PathF createArcPath(PointF center, float radius, float startAngle, float endAngle, float width)
    {
        // A negative radius falls back to half the smaller of the view's width and height.
        if (radius < 0)
        {
            radius = Math.Min((float)Width, (float)Height) / 2;
        }

        // The inner radius never goes below zero, so a width larger than the radius brings the
        // inner edge down to the centre point.
        var inner = Math.Max(0, radius - width);
        var path = new PathF();
        // 90 − angle turns clockwise-from-top degrees into the arc's counter-clockwise-from-right
        // degrees. The outer edge runs from start to end and the inner edge back from end to
        // start, so Close joins them into one band.
        path.AddArc(center.X - radius, center.Y - radius, center.X + radius, center.Y + radius, 90 - startAngle, 90 - endAngle, true);
        path.AddArc(center.X - inner, center.Y - inner, center.X + inner, center.Y + inner, 90 - endAngle, 90 - startAngle, false);
        path.Close();
        return path;
    }

    /// <summary>
    /// The face: a circle about the centre, the given size across.
    /// </summary>
    private static Circle getInnerCircle(PointF center, float size) => new(center.X, center.Y, size / 2);

    /// <summary>
    /// The part of the scale a percentage of it is. Example: 25 gives 0.25.
    /// </summary>
    private static float angleFromPercentage(float percentage) => percentage / 100;

    #region Inner Classes
    /// <summary>
    /// Holds a centre and a radius as NFloat; drawFace casts them back to float.
    /// </summary>
    private class Circle
    {
        public Circle(NFloat centerX, NFloat centerY, NFloat radius)
        {
            CenterX = centerX;
            CenterY = centerY;
            Radius = radius;
        }

        public NFloat CenterX { get; }
        public NFloat CenterY { get; }
        public NFloat Radius { get; }
    }
    #endregion
    #endregion
}
