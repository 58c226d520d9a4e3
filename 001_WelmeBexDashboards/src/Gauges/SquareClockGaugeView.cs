/*
 * A clock with a square frame. The time is kept in a ClockGaugeHelper, which also draws the hands
 * about the face centre. Setting CurrentValue hands the value to the helper and re-checks the
 * warning state each time, while SetCustomTime sets the time from a DateTime without that check.
 * The square rim and the face come from SquareGaugeView, and a configuration change only asks for
 * a redraw.
 */
using System;
using WelmeBex.Core;
using WelmeBex.Core.Constants;
using WelmeBex.Core.Graphics;
using WelmeBex.OBD2.Colors;
using WelmeBex.Maui.Graphics;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;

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

    public SquareClockGaugeView(PlatformContext context, ClockGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
      : base(context, configuration, dashboardPreferences, messageLogService)
    {
      this.configuration = configuration;
      clockGaugeHelper = new ClockGaugeHelper(configuration);
      configuration.ConfigurationChanged += configuration_ConfigurationChanged;
    }

    /// <summary>
    /// A clock draws once it has a size and is shown, or is being edited.
    /// </summary>
    public override bool DoDrawingActivities() => Width > 0 && Height > 0 && (IsVisible || IsEditModeEnabled);

    #region Protected overridden properties

    protected override GaugeFrameStyle FrameStyle => configuration.GaugeStyle.Frame;

    public override double CurrentValue 
    { 
      get => currentValue;
      set
      {
        currentValue = value;
        clockGaugeHelper.SetCurrentValue(value);

        // Each new value switches the view between the warning and normal states; the warning
        // found is not kept.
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
      get => Pole;
      set
      {
        // Only the helper takes the pole; the getter returns the base's Pole.
        clockGaugeHelper.FilterPole = value;
      }
    }

    #endregion

    #region Public methods

    public void SetCustomTime(DateTime time)
    {
      var timezoneOffset = 0.0;
      // Seconds since midnight: 13:45:30 gives 13×3600 + 45×60 + 30 = 49530. The offset is zero,
      // so nothing is subtracted.
      currentValue = time.Hour * 3600 + time.Minute * 60 + time.Second - timezoneOffset * 3600;
      clockGaugeHelper.SetCustomTime(time);
    }

    #endregion
    
    #region Private methods

    private void configuration_ConfigurationChanged(object sender, EventArgs e)
    {
      InvalidateDrawable();
    }

    #endregion

    #region Protected overridden methods

    protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
    {
      // The hands turn about the centre of the face, reaching to its edge.
      var middleWidth = (float)Math.Round(drawingRects.FaceRect.Width / 2);

      clockGaugeHelper.DrawNeedleType(canvas, drawingRects.FaceOrigin.X, drawingRects.FaceOrigin.Y, middleWidth);
    }

    #endregion
  }
}
