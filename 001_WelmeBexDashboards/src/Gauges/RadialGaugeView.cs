/*
 * A round dial gauge that draws, behind, a scale of ticks and labels, coloured range lines and a
 * title, and, in front, a needle, a text reading and two tabs for the lowest and highest values.
 * Each value set on CurrentValue goes to the configuration's data store and to three single-pole
 * IIR filters: one smooths the needle, and the other two smooth the data minimum and maximum.
 * ResetMinMax, ForceCurrentValue and a configuration change only set resetMinMaxPending. The next
 * DrawForeground then forces the min and max filters to the raw values, places the tabs on them
 * and clears the flag. The scale and range loops read one angle from the configuration and call
 * RotateRight after each tick.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.Core;
using WelmeBex.Core.Constants;
using WelmeBex.Core.Diagnostics;
using WelmeBex.Core.Graphics;
using WelmeBex.Dashboards.Gauges.Extensions;
using WelmeBex.Maui.Graphics;
using WelmeBex.OBD2.Colors;
using WelmeBex.OBD2.Filter;
using WelmeBex.Resources;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;
using Microsoft.Maui.Graphics;
using Convert = WelmeBex.Maui.Graphics.Convert;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Circle gauge.
  /// </summary>
  public class RadialGaugeView : CircleGaugeView
  {
    #region Fields and Constants

    // This is the number of minor ticks between each major tick.
    private static readonly int NumberOfMinorTicks = GaugeMinorTickNumber.Two.ToInt();
    
    /// <summary>
    /// The needle value last kept for drawing. double.MinValue means none; clamping turns it into
    /// the scale minimum, so no overrun needle is drawn for it.
    /// </summary>
    protected double lastDrawnValue;
    /// <summary>
    /// The raw data minimum and maximum, copied from the configuration on each new value.
    /// </summary>
    protected double minValue;
    protected double maxValue;
    /// <summary>
    /// Where the min and max tabs were last placed, as a mix of the raw and filtered extremes.
    /// </summary>
    protected double minDrawnValue;
    protected double maxDrawnValue;
    /// <summary>
    /// Set by any reset of the tabs and cleared at the end of each DrawForeground.
    /// </summary>
    private bool resetMinMaxPending;
    /// <summary>
    /// All three filters share the pole set through FilterPole.
    /// </summary>
    private readonly SinglePoleIIRFilter filter;
    private readonly SinglePoleIIRFilter minFilter;
    private readonly SinglePoleIIRFilter maxFilter;
    private GaugeWarning activeWarning;

    private readonly RadialGaugeConfiguration configuration;
    /// <summary>
    /// The last raw value, before filtering.
    /// </summary>
    private double currentValue;

    /// <summary>
    /// The font last set on the canvas, which the canvas does not give back.
    /// </summary>
    private IFont font = DefaultFont;
    /// <summary>
    /// The value text is moved up from the face centre by this part of its measured height.
    /// </summary>
    private const float ValueOffsetTextHeightMultiplier = 0.6f;

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="RadialGaugeView"/> class.
    /// </summary>
    public RadialGaugeView(PlatformContext context, RadialGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
      : base(context, configuration, dashboardPreferences, messageLogService)
    {
      // The field comes from the controller's configuration, not from the argument, and the cast
      // throws if the controller holds another configuration type. The change event, however, is
      // hooked on the argument.
      this.configuration = (RadialGaugeConfiguration)GaugeController.Configuration;
      configuration.ConfigurationChanged += configuration_ConfigurationChanged;

      filter = new SinglePoleIIRFilter();
      minFilter = new SinglePoleIIRFilter();
      maxFilter = new SinglePoleIIRFilter();

      lastDrawnValue = double.MinValue;
      // Only raises the pending flag; the tabs move at the next draw.
      ResetMinMax();
      UpdateWarningState();
    }
    
    #endregion

    public RadialGaugeConfiguration Configuration => configuration;

    #region Public overridden properties

    protected override GaugeFrameStyle FrameStyle => configuration.GaugeStyle.Frame;

    /// <summary>
    /// No redraw is asked for here, so the new value shows at the next draw. The raw value goes to
    /// the configuration before DataMin and DataMax are read back for the min and max filters.
    /// </summary>
    public override double CurrentValue
    {
      get => currentValue;
      set
      {
        currentValue = value;
        configuration.AddData(value);
        filter.Update(value);
        minFilter.Update(configuration.DataMin);
        maxFilter.Update(configuration.DataMax);

        minValue = configuration.DataMin;
        maxValue = configuration.DataMax;
      }
    }

    /// <summary>
    /// The getter returns the base's Pole, not the filters' pole.
    /// </summary>
    public override double FilterPole
    {
      get => Pole;
      set
      {
        filter.Pole = value;
        minFilter.Pole = value;
        maxFilter.Pole = value;
      }
    }
    
    #endregion

    #region Protected properties

    /// <summary>
    /// The filtered value, not the raw one, drives the needle and the reading.
    /// </summary>
    protected virtual double NeedleValue => filter.Value;

    #endregion

    #region Public methods

    public override void Deflate()
    {
      base.Deflate();
      circularBackground = new CircularBackground();
    }

    /// <summary>
    /// A radial gauge draws once it has a size and is shown, or is being edited.
    /// </summary>
    public override bool DoDrawingActivities() => Width > 0 && Height > 0 && (IsVisible || IsEditModeEnabled);

    /// <summary>
    /// The markers start again from the next value.
    /// </summary>
    public override void ClearMinMaxIndicator()
    {
      // Clears the configuration's stored data, and the tabs jump to the new extremes, with no
      // smoothing, at the next DrawForeground.
      configuration.ClearData();
      ResetMinMax();
    }

    /// <summary>
    /// The value in the units of the scale's multiplier. Example: 8000 at x1000 gives 8.
    /// </summary>
    private double FilterData(double value) => configuration.ValueMultiplier > 0 ? value / (int)configuration.ValueMultiplier : value;

    public void ResetMinMax()
    {
      resetMinMaxPending = true;
    }

    /// <summary>
    /// Takes a changed configuration and draws afresh.
    /// </summary>
    public void Configure(RadialGaugeConfiguration configuration) => configuration_ConfigurationChanged(this, EventArgs.Empty);

    public void SetLastValueForEffect()
    {
      // With needle smoothing on, drawing does not update lastDrawnValue, so this mark stays. An
      // overrun needle is then drawn there while the value is below it.
      lastDrawnValue = NeedleValue;
    }

    /// <summary>
    /// Skips the smoothing: the needle filter and the min and max filters jump to the present
    /// values. The tabs are placed on those values at the next draw, which is requested here.
    /// </summary>
    public void ForceCurrentValue()
    {
      var value = CurrentValue;

      filter.Force(value);
      lastDrawnValue = value;

      minFilter.Force(configuration.DataMin);
      maxFilter.Force(configuration.DataMax);

      minValue = configuration.DataMin;
      maxValue = configuration.DataMax;

      resetMinMaxPending = true;

      // A value other than double.MaxValue only reapplies the warning state already held.
      evaluateWarnings(value);

      InvalidateDrawable();
    }
    
    public void EvaluateWarnings()
    {
      // double.MaxValue tells evaluateWarnings to query HasWarning first and store the result in
      // activeWarning.
      evaluateWarnings(double.MaxValue);
    }

    #endregion

    #region Private methods

    private void evaluateWarnings(double value)
    {
      if (value == double.MaxValue)
      {
        HasWarning(out activeWarning);
      }

      UpdateWarningState();
    }

    private void configuration_ConfigurationChanged(object sender, EventArgs e)
    {
      // After a configuration change the overrun mark is dropped, the tabs are reset and the
      // warning state is reapplied before the redraw.
      lastDrawnValue = double.MinValue;
      ResetMinMax();
      UpdateWarningState();
      InvalidateDrawable();
    }

    #endregion

    #region Private drawing methods

#pragma warning disable CA1822 // Mark members as static - we are not for this file in a static method
    /// <summary>
    /// Runs inside the translation and scale set by DrawAdditionalBackground, with lengths as
    /// multiples of MaxScale. Each tick is placed at configuration.MinimumAngle, and RotateRight is
    /// called after it. The loop runs MinorTickMarksPerMajorTick plus one times and labels only
    /// ticks whose index is a multiple of ten. Example: a count of 10 over a scale from 0 to 100
    /// labels 0 and 100, and tick 3 stands for 30.
    /// </summary>
    protected void drawScale(ICanvas canvas, in DrawingRects drawingRects)
#pragma warning restore CA1822 // Mark members as static
    {
      const int whiteInt = 255;
      var scaled = configuration.MaxScale;
      var scaledOffset = scaled * 0.965f;
      var tickMarkX = (float)(scaledOffset * Math.Sin(configuration.MinimumAngle.Radians));
      var tickMarkY = (float)(scaledOffset * Math.Cos(configuration.MinimumAngle.Radians));
      // The label height is an eighth of the vertical part of the first tick's position, taken
      // 0.965 of MaxScale out.
      var labelHeight = tickMarkY / 8;
      var minValue = configuration.MinValueScale;
      var range = configuration.MaxValueScale - minValue;
      var angleSpan = configuration.MaximumAngle.Degrees - configuration.MinimumAngle.Degrees;

      // Call to set the precision of the minor tick marks for gauge scales based on the range
      configuration.MinorTickMarksPerMajorTick = CalibrationScales.CalculateNumberOfMinorTickMarks(range, GaugeMinorTickNumber.Two);

      // Horizontal Tick marks do not allow total to divide evenly by 10, there wont be a major tick mark.
      if (angleSpan % 10 != 0)
      {
        // A 270 degree span keeps the computed count; a 265 degree span forces Two.
        configuration.MinorTickMarksPerMajorTick = GaugeMinorTickNumber.Two; 
      }

      for (var j = 0; j <= configuration.MinorTickMarksPerMajorTick.ToInt(); ++j)
      {
        var offset = scaled * 0.95f;
        var offset1 = offset * 1.02f;
        var x = (float)(offset * Math.Sin(configuration.MinimumAngle.Radians));
        var y = (float)(offset * Math.Cos(configuration.MinimumAngle.Radians));
        var x1 = (float)(offset1 * Math.Sin(configuration.MinimumAngle.Radians));
        var y1 = (float)(offset1 * Math.Cos(configuration.MinimumAngle.Radians));
        var currentValue = (double)j / configuration.MinorTickMarksPerMajorTick.ToInt() * range + minValue;
        string valueString;

        // A range below the precision constant is labelled with the precision used for zero
        // values.
        if (range < Parameters.GaugeTickMarkPrecision)
        {
          valueString = currentValue.ToString($"F{Parameters.GaugeWithZeroValueTickMarkPrecision}");
        }
        else
        {
          valueString = currentValue.GaugeFormatDouble($"F{Parameters.GaugeTickMarkPrecision}");
        }

        // Shows a high precision value for a zero (-0.? or 0.?) scenario rather than -0
        if (valueString.ContainsSubstring("0"))
        {
          // Only values strictly between -1 and 1 whose text holds a zero are formatted again.
          if (currentValue > -1 && currentValue < 1)
          {
            valueString = currentValue.ToString($"F{Parameters.GaugeWithZeroValueTickMarkPrecision}");
          }
        }

        // Measured with the font last set on the canvas, which the font field keeps.
        var labelSize = canvas.GetStringSize(valueString, font, (float)(Constants.PrimaryFontHeightToWidthMultiplier * labelHeight));

        var fontSize = labelHeight.FontSizeFor(valueString, font, Constants.PrimaryFontHeightToWidthMultiplier, Constants.LabelWidthPadding);
        var labelFont = new Microsoft.Maui.Graphics.Font(font.Name, font.Weight, font.StyleType);

        var labelRect = new RectF(x - (labelSize.Width / 2), y - (labelHeight / 2), labelSize.Width, labelHeight);

        // A labelled tick gets a light line inward from 0.95 to about 0.70 of MaxScale, a short
        // line in the axis colour just outside it, and the label centred on the tick's position.
        if (j % 10 == 0)
        {
          var middleTickEnd = offset * 0.74f;
          var middleTickX = (float)(middleTickEnd * Math.Sin(configuration.MinimumAngle.Radians));
          var middleTickY = (float)(middleTickEnd * Math.Cos(configuration.MinimumAngle.Radians));
          // The axis colour blended halfway toward the colour whose four bytes are all 255.
          canvas.StrokeColor = Convert.ToColor(configuration.GaugeStyle.Axis.AxisColor.Blend(new OcColor((whiteInt << 24) | (whiteInt << 16) | (whiteInt << 8) | whiteInt), 0.5f));
          canvas.StrokeSize = PanelFrameWidth.InnerBorderSize;
          canvas.DrawLine(x, y, middleTickX, middleTickY);
          canvas.StrokeColor = Convert.ToColor(configuration.GaugeStyle.Axis.AxisColor);
          canvas.StrokeSize = PanelFrameWidth.AxisTickSize;
          canvas.DrawLine(x1, y1, x, y);
          canvas.Font = font = labelFont;
          canvas.FontSize = (float)fontSize;
          canvas.DrawString(valueString, labelRect, HorizontalAlignment.Center, VerticalAlignment.Center);
        }
        else
        {
          // An unlabelled tick is a line from about 0.97 to 1.025 of MaxScale, in the axis colour
          // blended 98% toward the same all-255 colour.
          var innerTick = scaled * 1.025f;
          var innerTickX = (float)(innerTick * Math.Sin(configuration.MinimumAngle.Radians));
          var innerTickY = (float)(innerTick * Math.Cos(configuration.MinimumAngle.Radians));
          var lightAxisColor = configuration.GaugeStyle.Axis.AxisColor.Blend(
            new OcColor((whiteInt << 24) | (whiteInt << 16) | (whiteInt << 8) | whiteInt), 0.98f);
          canvas.StrokeColor = Convert.ToColor(lightAxisColor);
          canvas.StrokeSize = PanelFrameWidth.InnerBorderSize;
          canvas.DrawLine(innerTickX, innerTickY, x1, y1);
        }

        // Called after every tick, the last one included.
        configuration.RotateRight();
      }
    }

    /// <summary>
    /// Draws a line to the centre from each tick's position, 0.95 of MaxScale out, coloured by the
    /// tick's value. Green is at or below rangeMin, yellow is between rangeMin and rangeMax, and
    /// red is at or above rangeMax; the first tick can only be green. rangeMin is halfway between
    /// the scale minimum and the lowest displayed value, and rangeMax is found the same way at the
    /// top. Example: a scale from 0 to 100, a displayed range of 20 to 80 and 10 ticks give
    /// rangeMin 10 and rangeMax 90. Ticks 0 and 1 qualify for green, 1 to 9 for yellow and 9 for
    /// red, so ticks 1 and 9 are drawn twice, with the later colour on top.
    /// </summary>
    private void drawRanges(ICanvas canvas, in DrawingRects drawingRects)
    {
      var scaled = configuration.MaxScale;
      var ticks = configuration.MinorTickMarksPerMajorTick.ToInt();
      var rangeMin = (configuration.MinValueScale + configuration.MinValueDisplayed) / 2;
      var rangeMax = (configuration.MaxValueScale + configuration.MaxValueDisplayed) / 2;
      var range = configuration.MaxValueScale - configuration.MinValueScale;

      // The last step draws nothing and turns the scale back to its first tick.
      for (var j = 0; j <= ticks; ++j)
      {
        var offset = scaled * 0.95f;
        var x1 = (float)(offset * Math.Sin(configuration.MinimumAngle.Radians));
        var y1 = (float)(offset * Math.Cos(configuration.MinimumAngle.Radians));
        configuration.RotateRight();

        // Green range.
        if ((j >= 0 && j <= (ticks - 1)) && (((((double)j / ticks) * range) + configuration.MinValueScale) <= rangeMin))
        {
          canvas.StrokeColor = Convert.ToColor(OcColor.Green);
          canvas.StrokeSize = PanelFrameWidth.InnerBorderSize;
          canvas.DrawLine(x1, y1, 0, 0);
        }

        // Yellow range.
        if ((j > 0 && j < ticks) && ((((double)j / ticks) * range) + configuration.MinValueScale >= rangeMin && ((((double)j / ticks) * range) + configuration.MinValueScale) <= rangeMax))
        {
          canvas.StrokeColor = Convert.ToColor(OcColor.Yellow);
          canvas.StrokeSize = PanelFrameWidth.InnerBorderSize;
          canvas.DrawLine(x1, y1, 0, 0);
        }

        // Red range.
        if ((j > 0 && j < ticks) && ((((double)j / ticks) * range) + configuration.MinValueScale >= rangeMax && rangeMin <= ((((double)j / ticks) * range) + configuration.MinValueScale)))
        {
          canvas.StrokeColor = Convert.ToColor(OcColor.Red);
          canvas.StrokeSize = PanelFrameWidth.InnerBorderSize;
          canvas.DrawLine(x1, y1, 0, 0);
        }
      }
    }

    /// <summary>
    /// Draws the title afresh when the background needs a refresh, or when the style shows text,
    /// the title is not blank and no "TITLE" image is cached. Otherwise it draws the cached image
    /// over the whole surface.
    /// </summary>
    private void drawTitle(ICanvas canvas, in DrawingRects drawingRects)
    {
      if (circularBackground.RefreshNeeded || (configuration.Style.IsText && !string.IsNullOrWhiteSpace(configuration.Title) && !circularBackground.IsByteArray("TITLE")))
      {
        // The radii are relative to the surface, but we need them relative to the face, which is a
        // slightly smaller circle. 
        var innerRadius = InnerRadius;
        var outerRadius = OuterRadius;
        var radiusScaleFactor = 1 / innerRadius;

        // Adjust the font size as needed for surface
        var fontSize = Constants.GaugeTitleScaleFactor.FontSizeFor(configuration.Title, font, Constants.PrimaryFontHeightToWidthMultiplier);

        // Get screen scaling
        var screenScale = PlatformContext.Instance.ScreenDensity();
        var scale = (canvas.DisplayScale * (float)screenScale) * Constants.GaugeTitleScaleFactor;
        var adjustedSize = (float)fontSize * scale * PushButtonContainer.ScreenResolutionAdjustment;

        // We look at the last character for spaces first, then we look at the last "” and then “-”
        // If a "-" occurs after a space in a string we break the string at the space instead of the "-"
        var breaks = new int[configuration.Title.Length + 1];
        // breaks holds candidate cut points: the full length first, then each space's index, then
        // the index just after each hyphen; the last character is never checked. There can be no
        // more entries than the title's length plus one, which is the array's size.
        var breakCount = 0;
        breaks[breakCount++] = configuration.Title.Length;
        for (var j = 0; j < (configuration.Title.Length - 1); ++j)
        {
          if (configuration.Title[j] == ' ')
          {
            breaks[breakCount++] = j;
          }
        }

        for (var j = 0; j < (configuration.Title.Length - 1); ++j)
        {
          if (configuration.Title[j] == '-')
          {
            breaks[breakCount++] = j + 1;
          }
        }

        int breakIndex;

        for (breakIndex = 0; breakIndex < breakCount - 1; ++breakIndex)
        {
          var portion = configuration.Title.Substring(0, breaks[breakIndex]);
          var length = portion.Length;

          // adjustedSize appears on both sides, so this accepts the first candidate of 25
          // characters or fewer. If none fits, breakIndex stops at the last filled entry.
          if ((length * adjustedSize) <= (25 * adjustedSize))
          {
            break;
          }
        }

        // Example: "COOLANT TEMPERATURE SENSOR" has 26 characters, so breaks is 26, 7, 19, and the
        // first cut that fits, 7, gives "COOLANT".
        var newTitle = configuration.Title.Substring(0, breaks[breakIndex]);

        // Everything up to and including the first space is then dropped, so "OIL TEMP", which is
        // short enough to keep whole, becomes "TEMP".
        for (var k = 0; k < breaks[breakIndex]; ++k)
        {
          if (newTitle[k] == ' ')
          {
            newTitle = newTitle.Substring(k + 1);
            break;
          }
        }

        // The label box sits above the face centre, with its sizes scaled by one over innerRadius.
        var rmax = outerRadius * 0.9f;
        var rmin = outerRadius * rmax;
        var x = drawingRects.FaceOrigin.X;
        var y = drawingRects.FaceOrigin.Y - ((innerRadius - rmin) * 0.65f);
        var labelRect = new RectF(x - (rmax / 2 * radiusScaleFactor), y - (rmin / 3 * radiusScaleFactor), rmax * radiusScaleFactor, (rmin * 0.4f) * radiusScaleFactor);

        // 50% padded with 20% padding
        var captionFontSize = Constants.CaptionPaddingFactor.FontSizeFor(newTitle, font, Constants.PrimaryFontHeightToWidthMultiplier);
        var captionFont = new Microsoft.Maui.Graphics.Font(font.Name, font.Weight, font.StyleType);

        // OcColor.BestColor is given the frame colour, the axis label colour and white.
        var bestAxisLabel = OcColor.BestColor(FrameColor, configuration.GaugeStyle.Axis.LabelColor, OcColor.White);
        canvas.FontColor = Convert.ToColor(bestAxisLabel);
        canvas.Font = font = captionFont;
        canvas.FontSize = (float)captionFontSize;
        canvas.DrawString(newTitle, labelRect, HorizontalAlignment.Center, VerticalAlignment.Center);
      }
      else
      {
        canvas.DrawImage(circularBackground.GetImage("TITLE"), drawingRects.Surface.Left, drawingRects.Surface.Top, drawingRects.Surface.Width, drawingRects.Surface.Height);
      }
    }

    /// <summary>
    /// Draws the reading and then the needle, both from the filtered value clamped to the scale.
    /// The reading's text is built in steps: a first format by the precision rules, a second format
    /// and padding chosen by its first character, then one more leading pad. The needle's angle is
    /// a straight mix of the minimum and maximum angles, weighted by where the value falls on the
    /// scale.
    /// </summary>
    private void drawNeedleAndValue(ICanvas canvas, in DrawingRects drawingRects)
    {
      var currentValue = NeedleValue.Clamp(configuration.MinValueScale, configuration.MaxValueScale);
      
      // Before the filter has a value the text is "-?-"; otherwise it is the value in the
      // multiplier's units. This first text sets only the height adjustment and the "Error" check
      // below, and every other path replaces it.
      var valueString = configuration.DecimalPlacesOverride ? (filter.FilterInitialized ? FilterData(currentValue).ToString() : "-?-") : (filter.FilterInitialized ? FilterData(currentValue).ToString() : "-?-");
      
      // Adjust the font size as needed for surface
      var fontSize = Constants.GaugeReadingScaleFactor.FontSizeFor(valueString, font, Constants.PrimaryFontHeightToWidthMultiplier);

      // Get screen scaling
      var screenScale = PlatformContext.Instance.ScreenDensity();
      var scale = (canvas.DisplayScale * (float)screenScale) * Constants.GaugeReadingScaleFactor;
      var adjustedSize = (float)fontSize * scale * PushButtonContainer.ScreenResolutionAdjustment;

      var valueStringSize = canvas.GetStringSize(valueString, font, Constants.PrimaryFontHeightToWidthMultiplier * drawingRects.Surface.Width);
      var valueStringHeight = valueStringSize.Height;

      // Adjustment to make the gauge value string show up nice
      if (valueString.Length == 1)
      {
        // Short texts get extra height, 10 for one character and 5 for two, which moves the text
        // further up.
        valueStringHeight = valueStringSize.Height + 10;
      }

      if (valueString.Length == 2)
      {
        valueStringHeight = valueStringSize.Height + 5;
      }

      // Caps the padding below: 6 for the error text and plain rounded values, 9 with a decimal
      // override, and 11 otherwise.
      var modifiedTrailingCharacters = 0;

      if (valueString.ContainsSubstring("Error"))
      {
        valueString = "Error";
        // _ _ . _ _ = 5 characters + 1 trailing character
        modifiedTrailingCharacters = 6;
      }
      else if (configuration.DecimalPlacesOverride)
      {
        valueString = currentValue.GaugeFormatDouble($"F{configuration.DecimalPlacesToUse}");
        // _ _ T _ _ . _ _ = 8 characters + 1 trailing character
        modifiedTrailingCharacters = 9;
      }
      else
      {
        var rounded = Math.Round(currentValue, Parameters.GaugeTickMarkPrecision);
        
        // A value that rounds to itself within Epsilon uses the tick precision; any other value
        // uses the longer non-zero precision.
        if (Math.Abs(rounded - currentValue) < Parameters.Epsilon)
        {
          valueString = rounded.GaugeFormatDouble($"F{Parameters.GaugeTickMarkPrecision}");
          // _ _ . _ _ = 5 characters + 1 trailing character
          modifiedTrailingCharacters = 6;
        }
        else
          {
          valueString = currentValue.GaugeFormatDouble($"F{Parameters.GaugeWithNonZeroValueTickMarkPrecision}");
          // _ _ T _ _ . _ _ _ = 9 characters + 1 trailing character
          modifiedTrailingCharacters = 11;
        }
      }

      // Change the number into a readable string fit for the gauge
      var valuePadding = configuration.MaxValueUsed.FormatDouble().Length;
      // The pad is the length of the largest value used, as formatted, capped by the count above;
      // "8000" gives 4 under a cap of 6.
      valuePadding = valuePadding > modifiedTrailingCharacters ? modifiedTrailingCharacters : valuePadding;
      
      // A text starting with a digit is formatted again from the scaled value with the non-zero
      // precision. Any other first character, such as a minus sign, takes the zero-value precision
      // and right-padding with '0' to five characters.
      if (char.IsDigit(valueString[0]))
      {
        valueString = FilterData(currentValue).ToString($"F{Parameters.GaugeWithNonZeroValueTickMarkPrecision}").LeftPadWithBlanksProportionalToRight(valuePadding);

        // Shows a high precision value for a zero (_._ or -0._) scenario rather than 0
        if (valueString.Length <= 3)
        {
          // Removes the "-" if it exists from our masking block
          var tempOutValue = valueString;

          // Removes the "-" or anything else that is in the block "_._" at index 0 of the valueString "-._"
          if (tempOutValue.Length > 1)
          {
            // The first three characters are compared with "_._"; a match is formatted again in
            // the same way as a leading minus.
            if (string.Compare(tempOutValue[..3], 0, "_._", 0, 3) == 0)
            {
              valueString = FilterData(currentValue).ToString($"F{Parameters.GaugeWithZeroValueTickMarkPrecision}").LeftPadWithBlanksProportionalToRight(valuePadding).RightPad(5, '0');
            }
          }
        }
      }
      else // Must be "-"
      {
        valueString = FilterData(currentValue).ToString($"F{Parameters.GaugeWithZeroValueTickMarkPrecision}").LeftPadWithBlanksProportionalToRight(valuePadding).RightPad(5, '0');
      }

      // Padding to make the value string show up more nicely
      if (char.IsLetter(valueString[0]))
      {
        // A text that starts with a letter gets the proportional padding once more; any other text
        // gets one leading space.
        valueString = valueString.LeftPadWithBlanksProportionalToRight(valuePadding);
      }
      else
      {
        valueString = " " + valueString;
      }

      var valueStringPadding = valuePadding < 4 ? 1.2f : 1.1f; // Middle point selected is 2.1k rpm, 1.15 padding works best at this value, close to the threshold
      // The reading's box starts left of the face centre by the fitted size over the padding
      // factor, sits above the centre by 0.6 of the text height, and is adjustedSize high.
      var valueOffset = new RectF(drawingRects.FaceOrigin.X - (adjustedSize / valueStringPadding), drawingRects.FaceOrigin.Y - (valueStringHeight * ValueOffsetTextHeightMultiplier), adjustedSize * valueStringPadding, adjustedSize);
      var bestValueColor = OcColor.BestColor(FrameColor, configuration.GaugeStyle.Axis.ValueTextColor, OcColor.White);

      canvas.FontColor = Convert.ToColor(bestValueColor);
      canvas.Font = font = new Microsoft.Maui.Graphics.Font(Constants.LedFontName, FontWeights.Bold);
      canvas.FontSize = (float)fontSize;
      canvas.DrawString(valueString, valueOffset, HorizontalAlignment.Center, VerticalAlignment.Center);

      if (!configuration.Style.NeedleSmoothing)
      {
        // With smoothing off, the overrun mark follows the needle on each draw and is pinned to 0
        // when StartAtZero is set and the needle is about zero. With smoothing on, it keeps the
        // value last set elsewhere.
        lastDrawnValue = configuration.StartAtZero && NeedleValue.IsApproximatelyZero() ? 0 : NeedleValue;
      }
      
      var needleToDraw = lastDrawnValue;
      var needleColor = configuration.GaugeStyle.Needle.NeedleColor;
      // Example: a scale from 0 to 100 and a value of 25 give 0.25, so the angle lies a quarter of
      // the way from the minimum angle to the maximum.
      var percentFull = (currentValue - configuration.MinValueScale) / (configuration.MaxValueScale - configuration.MinValueScale);

      needleToDraw = needleToDraw.Clamp(configuration.MinValueScale, configuration.MaxValueScale);

      // Needle drawing
      var angle = configuration.MinimumAngle.Radians * (1 - percentFull) + (configuration.MaximumAngle.Radians * percentFull);

      // When the kept mark is above the value, a second needle in the overrun colour is drawn
      // there first, so the main needle lies on top of it.
      if (needleToDraw > currentValue)
      {
        var percentFullOfLastDrawnNeedle = (needleToDraw - configuration.MinValueScale) / (configuration.MaxValueScale - configuration.MinValueScale);
        var angleOfLastDrawnNeedle = (configuration.MinimumAngle.Radians * (1 - percentFullOfLastDrawnNeedle)) + (configuration.MaximumAngle.Radians * percentFullOfLastDrawnNeedle);

        drawNeedle(canvas, drawingRects, angleOfLastDrawnNeedle, configuration.GaugeStyle.Axis.OverrunMarkerColor);
      }

      // The critical test runs first, so a value inside both bands takes the critical colour. Each
      // band holds a value at or below its bottom threshold and at or above its top threshold.
      if (currentValue <= configuration.CriticalBottomThreshold && currentValue >= configuration.CriticalTopThreshold)
      {
        needleColor = configuration.GaugeStyle.Axis.CriticalMarkerColor;
      }
      else if (currentValue <= configuration.TolerableBottomThreshold && currentValue >= configuration.TolerableTopThreshold)
      {
        needleColor = configuration.GaugeStyle.Axis.WarningMarkerColor;
      }

      drawNeedle(canvas, drawingRects, angle, needleColor);
    }

    private void drawNeedle(ICanvas canvas, in DrawingRects drawingRects, double needleAngle, OcColor needleColor)
    {
      // An infinite angle draws nothing. Otherwise the needle is one line through the face centre,
      // reaching the same length on both sides along the angle.
      if (double.IsInfinity(needleAngle) || double.IsInfinity(-needleAngle))
      {
        return;
      }

      var halfNeedleWidth = Constants.NeedleLength * GaugeConstants.NeedleScaleFactor;
      var needlePoint1X = drawingRects.FaceOrigin.X - (float)(halfNeedleWidth * Math.Sin(needleAngle));
      var needlePoint1Y = drawingRects.FaceOrigin.Y - (float)(halfNeedleWidth * Math.Cos(needleAngle));
      var needlePoint2X = drawingRects.FaceOrigin.X + (float)(halfNeedleWidth * Math.Sin(needleAngle));
      var needlePoint2Y = drawingRects.FaceOrigin.Y + (float)(halfNeedleWidth * Math.Cos(needleAngle));
      
      canvas.StrokeColor = Convert.ToColor(needleColor);
      canvas.DrawLine(needlePoint1X, needlePoint1Y, needlePoint2X, needlePoint2Y);
    }

    private void drawMinAndMaxIndicators(ICanvas canvas, in DrawingRects drawingRects)
    {
      // Get window dimensions
      var radialBar = drawingRects.FaceRect.Height * 0.035f;
      var baselineRect1 = new RectF(
        drawingRects.FaceOrigin.X - (drawingRects.FaceRect.Width / 2),
        drawingRects.FaceOrigin.Y + (drawingRects.FaceRect.Height / 2),
        drawingRects.FaceRect.Width * GaugeConstants.BaselineRectMultiplier,
        radialBar);
      var baselineRect2 = new RectF(
        drawingRects.FaceOrigin.X - (drawingRects.FaceRect.Width * GaugeConstants.BaselineRectMultiplier / 2),
        drawingRects.FaceOrigin.Y + (drawingRects.FaceRect.Height * GaugeConstants.BaselineRectHeightMultiplier),
        drawingRects.FaceRect.Width * GaugeConstants.BaselineRectMultiplier,
        radialBar);

      // The tabs sit between the raw and filtered extremes. range is 0.75 times the ratio of two
      // Distance2D.Between results, or 0 when that ratio is NaN. Each tab takes 0.25 × range of
      // its raw value and the rest from its filter, so range 1 gives a quarter raw and three
      // quarters filtered.
      var range = 0.75 * Distance2D.Between(minValue, minFilter.Value, maxValue, maxFilter.Value) / Distance2D.Between(configuration.MinValueScale, minFilter.Value, configuration.MaxValueScale, maxFilter.Value);

      if (double.IsNaN(range))
      {
        range = 0;
      }

      minDrawnValue = (0.25 * range * minValue) + ((1 - (0.25 * range)) * minFilter.Value);
      maxDrawnValue = (0.25 * range * maxValue) + ((1 - (0.25 * range)) * maxFilter.Value);

      minDrawnValue = minDrawnValue.Clamp(configuration.MinValueScale, configuration.MaxValueScale);
      maxDrawnValue = maxDrawnValue.Clamp(configuration.MinValueScale, configuration.MaxValueScale);
      
      // After a reset the tabs go straight to the filter values, which DrawForeground has just
      // forced to the raw ones.
      if (resetMinMaxPending)
      {
        minDrawnValue = minFilter.Value;
        maxDrawnValue = maxFilter.Value;
      }
      
      drawSingleMinMaxIndicator(canvas, drawingRects, baselineRect1, minDrawnValue, configuration.GaugeStyle.Axis.MinimumColor);
      drawSingleMinMaxIndicator(canvas, drawingRects, baselineRect2, maxDrawnValue, configuration.GaugeStyle.Axis.MaximumColor);
    }

    /// <summary>
    /// Rotates the canvas about the face centre by the value's angle, converted to degrees. It then
    /// fills a triangle 20 wide and 10 high with its point at the top edge, above the centre, and
    /// restores the saved state so the rotation does not reach later drawing.
    /// </summary>
    private void drawSingleMinMaxIndicator(ICanvas canvas, in DrawingRects drawingRects, RectF baselineRect, double minMaxValue, OcColor color)
    {
      var percentFull = (minMaxValue - configuration.MinValueScale) / (configuration.MaxValueScale - configuration.MinValueScale);
      var angle = configuration.MinimumAngle.Radians * (1 - percentFull) + (configuration.MaximumAngle.Radians * percentFull);

      /////////////////////////////
      // Save the current context
      /////////////////////////////

      canvas.SaveState();

      /////////////////////////////
      // A transformation of the world. It moves the face originPoint to the drawing origin.
      /////////////////////////////
      canvas.Translate(drawingRects.FaceOrigin.X, drawingRects.FaceOrigin.Y);
      canvas.Rotate((float)(angle * 180 / Math.PI));
      canvas.Translate(-drawingRects.FaceOrigin.X, -drawingRects.FaceOrigin.Y);

      /////////////////////////////
      // Shape of Tab
      /////////////////////////////

      var tab = new PathF();
      tab.MoveTo(drawingRects.FaceOrigin.X, 0);
      tab.LineTo(drawingRects.FaceOrigin.X - 10, 10);
      tab.LineTo(drawingRects.FaceOrigin.X + 10, 10);
      tab.LineTo(drawingRects.FaceOrigin.X, 0);

      /////////////////////////////
      // Draws the tabs
      /////////////////////////////

      canvas.FillColor = Convert.ToColor(color);
      canvas.FillPath(tab);

      /////////////////////////////
      // Restore the context
      /////////////////////////////

      canvas.RestoreState();
    }

    #endregion

    #region Protected overridden methods

    protected override void DrawAdditionalBackground(ICanvas canvas, in DrawingRects drawingRects)
    {
      // The scale and the ranges are drawn about the centre of the face, in units of its radius.
      canvas.SaveState();
      canvas.Translate(drawingRects.FaceOrigin.X, drawingRects.FaceOrigin.Y);
      canvas.Scale(drawingRects.FaceRect.Width / 2, drawingRects.FaceRect.Width / 2);
      drawScale(canvas, drawingRects);
      drawRanges(canvas, drawingRects);
      canvas.RestoreState();
      // The title is drawn after the state is restored, so it uses surface coordinates.
      drawTitle(canvas, drawingRects);
    }

    protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
    {
      // The min and max filters are forced before anything is drawn. The flag is cleared only
      // after both the needle and the tabs are drawn, since drawMinAndMaxIndicators reads it too.
      if (resetMinMaxPending)
      {
        minFilter.Force(minValue);
        maxFilter.Force(maxValue);
      }
      
      drawNeedleAndValue(canvas, drawingRects);
      drawMinAndMaxIndicators(canvas, drawingRects);
      resetMinMaxPending = false;
    }

    #endregion
  }
}
