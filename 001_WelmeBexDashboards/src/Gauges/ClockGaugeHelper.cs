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
            if (configuration.Style == GaugeClockStyle.DateTime)
            {
                return configuration.Use24HourTime
                    ? now.ToString("dd/MM/yy\nHH:mm", CultureInfo.InvariantCulture)
                    : now.ToString("dd/MM/yy h:mm", CultureInfo.InvariantCulture);
            }

            if (configuration.Style == GaugeClockStyle.ShortTime)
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

        if (configuration.Style == GaugeClockStyle.DateTime)
        {
            // Font size is the smallest of width/6, width/5 and 4·width/length. For example, with
            // width 120 and 14 characters: min(20, 24, 34.3) = 20.
            fontSize = Math.Min(width / 6F, Math.Min(width / CurrentTime.Length * 4, width / 5));
            var text = CurrentTime;
            canvas.FontColor = gaugeView.TextColor;
            canvas.SetFontSize(fontSize, configuration.FontDescription);

            // Each character advances x by 0.12·width. x never resets between rows, so rows
            // continue rightwards while y steps down by 0.7·fontSize until it reaches the width.
            for (float x = width * 0.02F, y = width * 0.38F, fx = width * 0.12F; y < width; y += fontSize * 0.7F)
            {
                foreach (var c in text)
                {
                    canvas.DrawString(
                        c.ToString(),
                        drawingRects.GaugeContent.Left + x,
                        drawingRects.GaugeContent.Top + y);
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
                HorizontalAlignment.Center,
                VerticalAlignment.Center);
            canvas.RestoreState();
        }
    }
    #endregion
}
