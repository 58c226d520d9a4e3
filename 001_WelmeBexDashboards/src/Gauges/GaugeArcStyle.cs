using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

using WelmeBex.OBD2.Colors;

using WelmeBex.Resources;
using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Style of the arc gauge.
  /// </summary>
  public class GaugeArcStyle : GaugeStyle
  {    
    #region Constants
    
    public static readonly string FileExtension = ArcConstants.FileExtension;

    #endregion

    #region Fields

    private GaugeAxisStyle axisStyle;
    private GaugeArcFrameStyle artArcFrameStyle;
    private GaugeRangeStyle rangeStyle;

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeArcStyle"/> class.
    /// </summary>
    public GaugeArcStyle()
    {
      // The default constructor uses the neon preset.
      SetStyle(ArcGaugeBuiltInStyle.ArcNeon);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeArcStyle"/> class.
    /// </summary>
    /// <param name="style">The preset style to use.</param>
    public GaugeArcStyle(ArcGaugeBuiltInStyle style) : this()
    {
      SetStyle(style);
    }

    #endregion

    #region Public Properties

    protected override string FileVersion => ArcConstants.FileVersion;

    public GaugeAxisStyle Axis
    {
      get => axisStyle;
      set
      {
        axisStyle = value;
        NotifyAxisChanged();
      }
    }
    
    public GaugeArcFrameStyle Frame
    {
      get => artArcFrameStyle;
      set
      {
        artArcFrameStyle = value;
        RaisePropertyChanged();
      }
    }
    
    public GaugeRangeStyle Range
    {
      get => rangeStyle;
      set
      {
        rangeStyle = value;
        NotifyRangesChanged();
      }
    }

    /// <summary>
    /// Raised when the axis, the frame or the ranges are replaced.
    /// </summary>
    public event EventHandler StyleChanged;

    private void NotifyAxisChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);

    private void NotifyRangesChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);

    private void RaisePropertyChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// The template's name; none for a preset.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The value range a new configuration takes.
    /// </summary>
    public double RangeMinimum { get; set; }

    public double RangeMaximum { get; set; } = 100;

    /// <summary>
    /// Where the arc starts and ends, in degrees clockwise from the top.
    /// </summary>
    public float AngleStart => (float)axisStyle.StartAngle.Degrees;

    public float AngleEnd => AngleStart + (float)axisStyle.SweepAngle.Degrees;

    /// <summary>
    /// The thickness of the rim, as a part of its radius, and the number of labels on the scale.
    /// </summary>
    public float OuterArcWidthMultiplier => 0.1F;

    public int LabelCount => 5;

    /// <summary>
    /// The colours of the scale, of the arc up to the value and of the value's text.
    /// </summary>
    public Microsoft.Maui.Graphics.Color PassiveArcColor => axisStyle.AxisColor.Color.AsMaui;

    public Microsoft.Maui.Graphics.Color ActiveArcColor => axisStyle.MarkerColor.Color.AsMaui;

    public Microsoft.Maui.Graphics.Color TextColor => axisStyle.ValueTextColor.Color.AsMaui;

    public override WelmeBex.Core.Graphics.Color RimColor => artArcFrameStyle.FrameColor.Color;

    public override WelmeBex.Core.Graphics.Color FaceColor => artArcFrameStyle.InnerBackgroundColor;

    /// <summary>
    /// The colour bar along the scale, in ten bands from its start colour to its end colour,
    /// each from and to a percentage of the scale.
    /// </summary>
    public IEnumerable<(Microsoft.Maui.Graphics.Color Color, float Start, float End)> ColoredRanges =>
      !rangeStyle.HasColorBarMarkers || rangeStyle.ColorBarRange is null
        ? []
        : Enumerable.Range(0, 10).Select(band => (rangeStyle.ColorBarRange.StartColor.Blend(rangeStyle.ColorBarRange.EndColor, band / 9.0F).AsMaui, band * 10.0F, (band + 1) * 10.0F));

    #endregion
    
    #region Public methods

    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // The order axis, frame, range is written here and must match the read order in FromXml.
      axisStyle.ToXml(writer, cultureInfo);
      artArcFrameStyle.ToXml(writer, cultureInfo);
      rangeStyle.ToXml(writer, cultureInfo);
    }

    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      // Fresh sub-styles are read from this node, the frame and the range from the elements
      // they write, so any values from the preset are replaced.
      axisStyle = new GaugeAxisStyle();
      axisStyle.FromXml(xmlNode, cultureInfo);
      artArcFrameStyle = new GaugeArcFrameStyle();
      artArcFrameStyle.FromXml(xmlNode.SelectSingleNode(nameof(GaugeArcFrameStyle)) ?? xmlNode, cultureInfo);
      rangeStyle = new GaugeRangeStyle();
      rangeStyle.FromXml(xmlNode.SelectSingleNode(nameof(GaugeRangeStyle)) ?? xmlNode, cultureInfo);
    }
    
    public void SetStyle(ArcGaugeBuiltInStyle style)
    {
      // Only ArcNeon is handled, and any other preset leaves the style unchanged (a new style
      // starts as neon).
      switch (style)
      {
        case ArcGaugeBuiltInStyle.ArcNeon:
        {
          SetNeonStyle(OcColor.Blue);
          break;
        }
      }
    }

    #endregion
    
    private void SetNeonStyle(OcColor primaryColor)
    {
      // This builds and adjusts a frame that is then thrown away. The frame actually used is the
      // one assigned below.
      SetFrameStyleDefaults(new GaugeArcFrameStyle
      {
        DisplayArcGaugeLabels = false
      });

      Frame = new GaugeArcFrameStyle
      {
        FrameType = FrameType.Flat,
        LineLength = 65,
        ValueVisible = true,
        FrameSize = FrameSize.Medium,
        FrameColor = new ComposeColor(primaryColor),
        DisplayArcGaugeLabels = true,
        GaugeLocation = ArcGaugeLocation.Left
      };

      Axis = new GaugeAxisStyle
      {
        AxisColor = new ComposeColor(new OcColor(0xFF555555)),
        LabelColor = new ComposeColor(OcColor.White),
        ValueTextColor = new ComposeColor(OcColor.White), // should default to white not the LabelColor
        MarkerColor = new ComposeColor(primaryColor),
        MinimumColor = new ComposeColor(OcColor.Green),
        MaximumColor = new ComposeColor(OcColor.Red),
        StartAngle = Angle.FromDegrees(225),
        SweepAngle = Angle.FromDegrees(270)
      };
      
      Range = new GaugeRangeStyle
      {
        HasCriticalRange = false,
        HasWarningRange = false,
        HasColorBarMarkers = true,
        ColorBarRange = new GaugeColorBarRange(new ComposeColor(OcColor.Yellow), new ComposeColor(OcColor.Red))
      };
    }

    private static void SetFrameStyleDefaults(GaugeArcFrameStyle frameStyle, bool changeBevel = true)
    {
      if (changeBevel)
      {
        // The bevel is turned off only when changeBevel is true. The other defaults always apply.
        frameStyle.BevelVisible = false;
      }
      
      frameStyle.FrameType = FrameType.Flat;
      frameStyle.FrameOpacity = UtilityConstants.DefaultAlphaOpaque;
      frameStyle.FrameReflection = ReflectionIntensity.None;
      frameStyle.UseAllCaps = true;
    }
  }
}
