/*
 * Turns drag gestures on a dashboard panel into changes of its stored location, kept as fractions
 * of the dashboard. A Down notes whether the drag began in the resize box. Each Move takes the
 * distance since the previous event as a fraction of the dashboard's size and either moves the
 * panel's margins or scales its size. Landscape and portrait keep separate values, chosen by
 * whether the dashboard is wider than it is tall. DoTouchMotion always returns true.
 */
using System;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards.Gauges 
{
  internal class TouchMotionHandler
  {
    #region Fields

    private readonly PanelLayoutLocation panelLayoutLocation;
    private readonly IDashboardPreferences dashboardPreferences;
    private float startX;
    private float startY;
    /// <summary>
    /// Fractions are rounded to two places, so a step under half a percent is lost: 3 pixels on a
    /// dashboard 1000 wide gives 0.003, which rounds to 0, and the panel does not move for that
    /// step.
    /// </summary>
    private const int PercentageChangeRoundingDecimals = 2;

    #endregion

    #region Construction

    internal TouchMotionHandler(PanelLayoutLocation panelLayoutLocation, IDashboardPreferences dashboardPreferences)
    {
      this.panelLayoutLocation = panelLayoutLocation;
      this.dashboardPreferences = dashboardPreferences;
    }
    #endregion

    /// <summary>
    /// Kept from one Down to the next.
    /// </summary>
    private bool resizing;

    /// <summary>
    /// Down marks the start of a drag; each Move shifts the panel, or scales it when the drag
    /// started in the resize box, by the distance since the last event.
    /// </summary>
    internal bool DoTouchMotion(TouchMotion touchMotion, float x, float y, bool inResizeBox)
    {
      switch (touchMotion)
      {
        case TouchMotion.Down:
          resizing = inResizeBox;
          break;
        case TouchMotion.Move:
          // A square dashboard counts as portrait.
          var isLandscape = dashboardPreferences.HorizontalDimension > dashboardPreferences.VerticalDimension;
          if (resizing)
          {
            HandleResizeMotion(x - startX, y - startY, isLandscape, (float)dashboardPreferences.HorizontalDimension, (float)dashboardPreferences.VerticalDimension);
          }
          else
          {
            HandleMoveMotion(x - startX, y - startY, isLandscape);
          }

          break;
      }

      // The start point moves on every event, so each Move uses only the step since the last one.
      startX = x;
      startY = y;
      return true;
    }

    #region Private methods
    
    /// <summary>
    /// Example: a landscape margin of 0.30 and a step of 50 pixels on a width of 1000 give 0.30 +
    /// 0.05 = 0.35. Results are kept within 0 to 1.
    /// </summary>
    private void HandleMoveMotion(float dx, float dy, bool isLandscape)
    {
      var proportionalX = (float)Math.Round(dx / dashboardPreferences.HorizontalDimension, PercentageChangeRoundingDecimals);
      var proportionalY = (float)Math.Round(dy / dashboardPreferences.VerticalDimension, PercentageChangeRoundingDecimals);

      float xPos;
      float yPos;

      if (isLandscape)
      {
        xPos = panelLayoutLocation.HorizontalMarginLandscape + proportionalX;
        yPos = panelLayoutLocation.VerticalMarginLandscape + proportionalY;
      }
      else
      {
        xPos = panelLayoutLocation.HorizontalMarginPortrait + proportionalX;
        yPos = panelLayoutLocation.VerticalMarginPortrait + proportionalY;
      }

      xPos = xPos.Clamp(0.0f, 1.0f);
      yPos = yPos.Clamp(0.0f, 1.0f);

      if (isLandscape)
      {
        panelLayoutLocation.HorizontalMarginLandscape = xPos;
        panelLayoutLocation.VerticalMarginLandscape = yPos;
      }
      else
      {
        panelLayoutLocation.HorizontalMarginPortrait = xPos;
        panelLayoutLocation.VerticalMarginPortrait = yPos;
      }
    }

    /// <summary>
    /// Scales are multiplied by one plus the step's fraction: a width scale of 0.5 and a step of
    /// 100 pixels on a width of 1000 give 0.5 × 1.1 = 0.55.
    /// </summary>
    private void HandleResizeMotion(float dx, float dy, bool isLandscape, float parentWidth, float parentHeight)
    {
      var proportionalX = (float)Math.Round(dx / parentWidth, PercentageChangeRoundingDecimals);
      var proportionalY = (float)Math.Round(dy / parentHeight, PercentageChangeRoundingDecimals);

      float widthDelta;
      float heightDelta;

      const int minClamp = -1;

      if (isLandscape)
      {
        widthDelta = panelLayoutLocation.PanelWidthScaleLandscape * (1.0f + proportionalX);
        heightDelta = panelLayoutLocation.PanelHeightScaleLandscape * (1.0f + proportionalY);
      }
      else
      {
        widthDelta = panelLayoutLocation.PanelWidthScalePortrait * (1.0f + proportionalX);
        heightDelta = panelLayoutLocation.PanelHeightScalePortrait * (1.0f + proportionalY);
      }

      // The upper limit is 1, which is the full parent. A result of zero or below keeps the
      // previous scale.
      widthDelta = widthDelta.Clamp(minClamp, 1.0f);
      heightDelta = heightDelta.Clamp(minClamp, 1.0f);

      if (isLandscape)
      {
        panelLayoutLocation.PanelWidthScaleLandscape = widthDelta > 0.0f ? widthDelta : panelLayoutLocation.PanelWidthScaleLandscape;
        panelLayoutLocation.PanelHeightScaleLandscape = heightDelta > 0.0f ? heightDelta : panelLayoutLocation.PanelHeightScaleLandscape;
      }
      else
      {
        panelLayoutLocation.PanelWidthScalePortrait = widthDelta > 0.0f ? widthDelta : panelLayoutLocation.PanelWidthScalePortrait;
        panelLayoutLocation.PanelHeightScalePortrait = heightDelta > 0.0f ? heightDelta : panelLayoutLocation.PanelHeightScalePortrait;
      }
    }

    #endregion
  }
}
