using System;
using WelmeBex.Core;
using WelmeBex.Core.Constants;
using WelmeBex.Core.Graphics;
using WelmeBex.OBD2.Colors;
using WelmeBex.Maui.Graphics;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using TextAlignment = WelmeBex.Maui.Graphics.TextAlignment;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Square clock gauge.
  /// </summary>
  public class SquareClockGaugeView : SquareGaugeView, IClockGaugeView
  {
    #region Fields

    private readonly ClockGaugeConfiguration configuration;
    private readonly ClockGaugeHelper clockGaugeHelper;
    private double currentValue;

    #endregion

    #region Protected overridden properties

    protected override GaugeFrameStyle FrameStyle => configuration.GaugeStyle.Frame;

    public override double CurrentValue 
    { 
      get => currentValue;
      set
      {
        currentValue = value;
        clockGaugeHelper.SetCurrentValue(value);

        // The warning state is re-evaluated on every value update. Unlike the radial gauge, this
        // happens without a redraw.
        if (HasWarning(out var activeWarning))
        {
          ChangeToWarningState();
        }
        else
        {
          ResetWarning();
        }
      } 
    }

    public override double FilterPole
    {
      get => FilterPole;
      set
      {
        clockGaugeHelper.FilterPole = value;
      }
    }

    #endregion

    #region Public methods

    public void SetCustomTime(DateTime time)
    {
      var timezoneOffset = 0.0;
      // A zero offset leaves seconds since midnight. For example, 01:02:03 gives 3723.
      currentValue = time.Hour * 3600 + time.Minute * 60 + time.Second - timezoneOffset * 3600;
      clockGaugeHelper.SetCustomTime(time);
    }

    #endregion
    
    #region Private methods

    private void configuration_ConfigurationChanged(object sender, EventArgs e)
    {
      InvalidateSurface();
      // The redraw is queued before the helper style changes. Both take effect at the next paint.
      clockGaugeHelper.SetStyle(configuration.GaugeStyle.TimeFormatStyle, configuration.GaugeStyle.Face.FaceVisible);
    }

    #endregion

    #region Protected overridden methods

    protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
    {
      // The clock is drawn about a centre derived from the face width alone, which assumes the
      // face is square.
      var middleWidth = (float)Math.Round(drawingRects.FaceRect.Width / 2);

      if (configuration.GaugeStyle.Needle.NeedleVisible)
      {
        clockGaugeHelper.DrawNeedleType(canvas, middleWidth, middleWidth, middleWidth, configuration.GaugeStyle.Needle.NeedleColor.UpperBevelColor.Value, configuration.GaugeStyle.Needle.NeedleColor.Value, configuration.GaugeStyle.Needle.NeedleColor.LineColor.Value, true);
      }

      clockGaugeHelper.DrawHourMinuteValueType(canvas, configuration.GaugeStyle.Face.BezelColor, configuration.TimeFormat, configuration.GaugeStyle.TimeFormatStyle, new PointF(middleWidth, middleWidth), configuration.GaugeStyle.Needle.NeedleColor.Value, configuration.GaugeStyle.Face.BackgroundColor.Value, configuration.GaugeStyle.Face.BezelColor, configuration.GaugeStyle.Face.BezelColor.LineColor.Value, configuration.GaugeStyle.Face.BackgroundColor.LineColor.Value, configuration.GaugeStyle.Face.BackgroundColor.UpperBevelColor.Value, configuration.GaugeStyle.Face.BackgroundColor.LowerBevelColor.Value);
    }

    #endregion
  }
}
