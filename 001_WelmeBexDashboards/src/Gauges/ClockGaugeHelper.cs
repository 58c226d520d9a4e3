using System.Globalization;

using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges;

internal class ClockGaugeHelper
{
    #region Private Fields
    private readonly ClockGaugeConfiguration configuration;
    private DateTime lastTime;
    private DateTime? customTime;
    #endregion
    #region Constructor and Initialisation
    public ClockGaugeHelper(ClockGaugeConfiguration configuration)
    {
        this.configuration = configuration;
    }
    #endregion
    #region Public Methods
    public void SetCustomTime(DateTime time)
    {
        customTime = time;
    }

    /// <summary>
    /// A clock shows the time, not the values it is given, nor smooths them.
    /// </summary>
    public void SetCurrentValue(double value)
    {
    }

    public double FilterPole { set { } }

    /// <summary>
    /// Draws the style's hands (hour, minute, second) about the centre, each as long as its
    /// shape's length of the hour or minute hand's reach and as wide as its size allows.
    /// Example: at 10:30 the hour hand points 315 degrees clockwise from the top.
    /// </summary>
    public void DrawNeedleType(ICanvas canvas, float centerX, float centerY, float radius)
    {
        var time = Time;
        double[] angles = [((time.Hour % 12) + (time.Minute / 60.0)) * 30, (time.Minute + (time.Second / 60.0)) * 6, time.Second * 6];
        canvas.SaveState();
        canvas.StrokeLineCap = LineCap.Round;
        for (var hand = 0; hand < Math.Min(angles.Length, configuration.Style.Cursors.Count); hand++)
        {
            var style = configuration.Style.Cursors[hand].Style;
            var length = radius * style.Shape.Length * (hand == 0 ? 0.55F : 0.85F);
            var angle = angles[hand] * Math.PI / 180;
            canvas.StrokeColor = style.Color;
            canvas.StrokeSize = Math.Max(1.0F, radius * style.Size * 0.1F);
            canvas.DrawLine(centerX, centerY, centerX + (length * (float)Math.Sin(angle)), centerY - (length * (float)Math.Cos(angle)));
        }

        canvas.RestoreState();
    }

    #region Properties
    /// <summary>
    /// A custom time, once set, replaces the system clock permanently. There is no way to clear it.
    /// </summary>
    private DateTime Time => customTime ?? DateTime.Now;

    internal string CurrentTime
    {
        get
        {
            var now = Time;

            // A fresh DateTimeFormatInfo gives invariant short and long time patterns. The 24-hour
            // branches use these patterns.
            var formatter = new DateTimeFormatInfo();
            if (configuration.TimeFormat == ClockTimeFormat.DateTime)
            {
                return configuration.Use24HourTime
                    ? now.ToString("dd/MM/yy\nHH:mm", CultureInfo.InvariantCulture)
                    : now.ToString("dd/MM/yy h:mm", CultureInfo.InvariantCulture);
            }

            if (configuration.TimeFormat == ClockTimeFormat.ShortTime)
            {
                return configuration.Use24HourTime
                    ? now.ToString(formatter.ShortTimePattern, CultureInfo.InvariantCulture)
                    : now.ToString("h:mm", CultureInfo.InvariantCulture);
            }

            return configuration.Use24HourTime
                ? now.ToString(formatter.LongTimePattern, CultureInfo.InvariantCulture)
                : now.ToString("h:mm:ss", CultureInfo.InvariantCulture);
        }
    }
    #endregion

    /// <summary>
    /// Draws a clock.
    /// </summary>
    /// <param name="gaugeView">Gauge view to use for colors.</param>
    /// <param name="canvas">The Maui canvas to paint upon.</param>
    /// <param name="drawingRects">The drawing rects.</param>
    /// <param name="font">The font to use.</param>
    internal void DrawValue(
        GaugeView gaugeView,
        ICanvas canvas,
        in DrawingRects drawingRects,
        IFont font = null)
    {
        canvas.SaveState();
        var width = Math.Min(drawingRects.GaugeContent.Width, drawingRects.GaugeContent.Height);
        float fontSize;

        if (configuration.TimeFormat == ClockTimeFormat.DateTime)
        {
            // Font size is the smallest of width/6, width/5 and 4·width/length. For example, with
            // width 120 and 14 characters: min(20, 24, 34.3) = 20.
            fontSize = Math.Min(width / 6F, Math.Min(width / CurrentTime.Length * 4, width / 5));
            var text = CurrentTime;
            canvas.FontColor = gaugeView.TextColor;
            canvas.SetFontSize(fontSize, configuration.FontDescription);

            // Each character advances x by 0.12·width. Each line of the text is drawn on its own row,
            // x resets for every row, and y steps down by 0.7·fontSize until it reaches the width.
            var lines = text.Split('\n', ' ');
            var row = 0;
            for (float x = width * 0.02F, y = width * 0.38F, fx = width * 0.12F; y < width && row < lines.Length; y += fontSize * 0.7F, row++, x = width * 0.02F)
            {
                foreach (var c in lines[row])
                {
                    canvas.DrawString(
                        c.ToString(),
                        drawingRects.GaugeContent.Left + x,
                        drawingRects.GaugeContent.Top + y,
                        HorizontalAlignment.Left);
                    x += fx;
                }
            }

            canvas.RestoreState();
        }
        else
        {
            fontSize = Math.Min(width / 5.5F, Math.Min(width / CurrentTime.Length * 2.5F, width / 2.5F));
            canvas.FontColor = gaugeView.TextColor;
            canvas.SetFontSize(fontSize, configuration.FontDescription);
            canvas.DrawString(
                CurrentTime,
                drawingRects.GaugeContent.Center.X,
                drawingRects.GaugeContent.Center.Y,
                HorizontalAlignment.Center);
            canvas.RestoreState();
        }
    }
    #endregion
}
