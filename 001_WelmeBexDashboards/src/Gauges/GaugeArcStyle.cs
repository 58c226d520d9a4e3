using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;
using WelmeBex.Core.Xml;
using WelmeBex.OBD2.Colors;
using WelmeBex.Utilities.Xml;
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
    public GaugeArcStyle(ArcGaugeBuiltInStyle style)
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

    #endregion
    
    #region Public methods

    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // Forces the arc style type before the base writes, so the type is saved as arc whatever it
      // was set to before.
      styleType = StyleType.ArcStyle;
      base.ToXml(writer, cultureInfo);
      // The order axis, frame, range is written here and must match the read order in FromXml.
      axisStyle.ToXml(writer, cultureInfo);
      artArcFrameStyle.ToXml(writer, cultureInfo);
      rangeStyle.ToXml(writer, cultureInfo);
    }

    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      styleType = StyleType.ArcStyle; //ensure Arc Gauge
      base.FromXml(xmlNode, cultureInfo);
      // Fresh sub-styles are read straight from this same node, so any values from the preset are
      // replaced.
      axisStyle = new GaugeAxisStyle();
      axisStyle.FromXml(xmlNode, cultureInfo);
      artArcFrameStyle = new GaugeArcFrameStyle();
      artArcFrameStyle.FromXml(xmlNode, cultureInfo);
      rangeStyle = new GaugeRangeStyle();
      rangeStyle.FromXml(xmlNode, cultureInfo);
    }
    
    public void SetStyle(ArcGaugeBuiltInStyle style)
    {
      // Only ArcNeon is handled, and any other preset leaves the style unchanged.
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
        GaugeLocation = ArcGaugeLocation.LeftOrBottomSide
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
      
      TrackPointers();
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
