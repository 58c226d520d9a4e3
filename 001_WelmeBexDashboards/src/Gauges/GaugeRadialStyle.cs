using WelmeBex.Core.Graphics;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeRadialStyle class sets the style for the dashboard Radial gauge.
  /// </summary>
  public class GaugeRadialStyle : GaugeStyle
  {
    /// <summary>
    /// The file extension
    /// </summary>
    public static readonly string FileExtension = ".OctGaugeRadialStyle";

    /// <summary>
    /// The parts are made with the style, so a derived style can shape them from the base
    /// constructor on; SetDefaultStyle makes them afresh.
    /// </summary>
    protected GaugeAxisStyle _axis = new(); // Axis style of the radial gauge.
    private GaugeRadialNeedleStyle needle = new(); // Needle style of the radial gauge.
    protected GaugeRadialFrameStyle _frame = new(); // Frame style of the radial gauge.
    private GaugeRangeStyle range = new(); // Range style of the radial gauge.
    private GaugeWarningStyle warning = new(); // Warning style of the radial gauge.
    private bool useBoldFont;

    /// <summary>
    /// Coloured arcs along the scale, in drawing order.
    /// </summary>
    protected readonly List<GaugeRangeStyle> _ranges = [];

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeRadialStyle"/> class.
    /// </summary>
    public GaugeRadialStyle() : base()
    {
      SetDefaultStyle();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeRadialStyle"/> class with built-in style value.
    /// </summary>
    /// <param name="style">RadialGaugeBuiltInStyle value. Default RadialGaugeBuiltInStyle.Gray</param>
    public GaugeRadialStyle(RadialGaugeBuiltInStyle style) : base()
    {
      // The defaults run first so the neon setters have objects to recolour.
      SetDefaultStyle();
      SetStyle(style);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Must be overridden so it can be set to return the file version so it can be checked by the <see cref="FileVersionCheck(XmlNode, string)"/> method
    /// </summary>
    protected override string FileVersion => "3.2.1";

    /// <summary>
    /// Gets or sets Axis.
    /// </summary>
    /// <value>
    /// The GaugeAxisStyle.
    /// </value>
    public GaugeAxisStyle Axis { get => _axis; set { _axis = value; } }

    /// <summary>
    /// Gets or sets Needle.
    /// </summary>
    /// <value>
    /// The GaugeRadialNeedleStyle.
    /// </value>
    public GaugeRadialNeedleStyle Needle { get => needle; set { needle = value; } }

    /// <summary>
    /// Gets or sets Frame.
    /// </summary>
    /// <value>
    /// The GaugeRadialFrameStyle.
    /// </value>
    public GaugeRadialFrameStyle Frame { get => _frame; set { _frame = value; } }

    /// <summary>
    /// Gets or sets Range.
    /// </summary>
    /// <value>
    /// The GaugeRangeStyle.
    /// </value>
    public GaugeRangeStyle Range { get => range; set { range = value; } }

    /// <summary>
    /// Gets or sets Warning.
    /// </summary>
    /// <value>
    /// The GaugeWarningStyle.
    /// </value>
    public GaugeWarningStyle Warning { get => warning; set { warning = value; } }

    /// <summary>
    /// Gets or sets UseBoldFont.
    /// </summary>
    /// <value>
    /// The UseBoldFont.
    /// </value>
    public bool UseBoldFont { get => useBoldFont; set { useBoldFont = value; } }

    /// <summary>
    /// The coloured arcs along the scale.
    /// </summary>
    public IReadOnlyList<GaugeRangeStyle> Ranges => _ranges;

    /// <summary>
    /// True when the gauge's title is drawn as text.
    /// </summary>
    public bool IsText { get; set; } = true;

    /// <summary>
    /// When set the needle eases towards the value from where it was last drawn.
    /// </summary>
    public bool NeedleSmoothing { get; set; }

    public override Color RimColor => _frame.OuterBorderColor;

    public override Color FaceColor => _frame.InnerBackgroundColor;
    #endregion

    #region Methods
    /// <summary>
    /// Sets the default style values.
    /// </summary>
    protected virtual void SetDefaultStyle()
    {
      _axis = new GaugeAxisStyle();
      // The needle is white, as the axis's marker, until a style colours it.
      needle = new GaugeRadialNeedleStyle { Visible = true, Color = Color.White, KnobColor = Color.White };
      _frame = new GaugeRadialFrameStyle();
      SetDefaultFrameTitleFontScaleAndPosition(_frame);
      range = new GaugeRangeStyle();
      warning = new GaugeWarningStyle();
      useBoldFont = false;
    }

    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeRadialStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      writer.WriteStartElement("GaugeRadialStyle"); // Write the authors output.
      writer.WriteAttributeString("FileType", this.GetType().FullName);
      writer.WriteAttributeString("FileVersion", FileVersion);

      // This sets the bold flag as a side effect of saving, and the flag itself is not written.
      this.useBoldFont = true;
      // Each part is wrapped in the element FromXml selects it by; the range opens its own.
      writer.WriteStartElement("GaugeRadialFrameStyle");
      _frame.ToXml(writer, cultureInfo);
      writer.WriteEndElement();
      writer.WriteStartElement("GaugeAxisStyle");
      _axis.ToXml(writer, cultureInfo);
      writer.WriteEndElement();
      writer.WriteStartElement("GaugeRadialNeedleStyle");
      needle.ToXml(writer, cultureInfo);
      writer.WriteEndElement(); // Close the element; ("GaugeRadialNeedleStyle");
      range.ToXml(writer, cultureInfo);
      writer.WriteStartElement("GaugeWarningStyle");
      warning.ToXml(writer, cultureInfo);
      writer.WriteEndElement();

      writer.WriteEndElement(); // Close the element; ("GaugeRadialStyle");
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeRadialStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      // A template holds the style's element inside its root.
      xmlNode = xmlNode.SelectSingleNode("GaugeRadialStyle") ?? xmlNode;
      //check the file version.
      if(FileVersionCheck(xmlNode, this.GetType().FullName))
      {
        // Each part reads its own child node. A missing node gives null and that part's FromXml
        // fails.
        XmlNode frameNode = xmlNode.SelectSingleNode("GaugeRadialFrameStyle"); // Read GaugeRadialFrameStyle properties.
        _frame.FromXml(frameNode, cultureInfo);
        XmlNode axisNode = xmlNode.SelectSingleNode("GaugeAxisStyle"); // Read GaugeAxisStyle properties.
        _axis.FromXml(axisNode, cultureInfo);
        XmlNode needleNode = xmlNode.SelectSingleNode("GaugeRadialNeedleStyle"); // Read GaugeRadialNeedleStyle properties.
        needle.FromXml(needleNode, cultureInfo);
        XmlNode rangeNode = xmlNode.SelectSingleNode("GaugeRangeStyle"); // Read GaugeRangeStyle properties.
        range.FromXml(rangeNode, cultureInfo);
        XmlNode warningNode = xmlNode.SelectSingleNode("GaugeWarningStyle"); // Read GaugeWarningStyle properties.
        warning.FromXml(warningNode, cultureInfo);
      }
    }

    /// <summary>
    /// Sets the style.
    /// </summary>
    /// <param name="style">The style.</param>
    private void SetStyle(RadialGaugeBuiltInStyle style)
    {
      switch(style)
      {
        case RadialGaugeBuiltInStyle.NeonRed:
          SetNeonStyle(Colors.Red);
          break;
        case RadialGaugeBuiltInStyle.NeonOrange:
          SetNeonStyle(new Color(255, 96, 0));
          break;
        case RadialGaugeBuiltInStyle.NeonYellow:
          SetNeonStyle(Colors.Yellow);
          break;
        case RadialGaugeBuiltInStyle.NeonGreen:
          SetNeonStyle(Colors.Lime);
          break;
        case RadialGaugeBuiltInStyle.NeonCyan:
          SetNeonStyle(Colors.Cyan);
          break;
        case RadialGaugeBuiltInStyle.NeonBlue:
          SetNeonStyle(new Color(151, 0, 202));
          break;
        case RadialGaugeBuiltInStyle.NeonPurple:
          SetNeonStyle(new Color(255, 33, 161));
          break;
        // The others take their frame's preset, as the digital and clock styles do.
        case RadialGaugeBuiltInStyle.Dark:
          _frame.FrameThickness = 0.08f;
          _frame.SetToDark();
          break;
        case RadialGaugeBuiltInStyle.DarkFill:
          _frame.SetToDark();
          break;
        case RadialGaugeBuiltInStyle.DarkBlueFill:
          _frame.SetToDarkBlue();
          break;
        case RadialGaugeBuiltInStyle.DarkRedFill:
          _frame.SetToDarkRed();
          break;
        case RadialGaugeBuiltInStyle.Bevel:
          _frame.FrameThickness = 0.08f;
          _frame.SetToBevel();
          break;
        case RadialGaugeBuiltInStyle.Light:
          _frame.FrameThickness = 0.08f;
          _frame.SetToLight();
          break;
        // Unknown styles rebuild every part, which discards anything set before.
        default:
          SetDefaultStyle();
          break;
      }
    }

    /// <summary>
    /// Sets the neon style.
    /// </summary>
    /// <param name="primaryColor">Primary Color color</param>
    private void SetNeonStyle(Color primaryColor)
    {
      // Neon radial styles also fix the unused-section colour, the warning colour and a warning
      // value of 10, whatever the primary colour.
      Color nonUsedColor = new Color(165, 44, 0);
      Color warningColor = new Color(255, 200, 0);

      _frame.SetToNeon(primaryColor);
      _frame.TitleFontColor = primaryColor;
      _frame.InnerBackgroundColor = new Color(25);
      _frame.InnerBorderColor = primaryColor;
      _frame.OuterBorderColor = primaryColor;
      _axis.UnusedSectionColor = nonUsedColor;
      _axis.UsedSectionColor = primaryColor;
      needle.Color = primaryColor;
      needle.KnobColor = primaryColor;
      range.FillBorderColor = new Color(70);
      range.RangeBorderColor = new Color(70);
      range.FillColor = new Color(40);
      // Fill is switched on with dark greys, new Color(40) for the fill and 70 for the borders, so
      // the neon colour stands out.
      range.FillEnabled = true;
      warning.Color = warningColor;
      warning.Value = 10;
    }

    /// <summary>
    /// Adds a coloured arc to the scale.
    /// </summary>
    protected GaugeRangeStyle AddRange(GaugeRangeStyle range)
    {
      _ranges.Add(range);
      return range;
    }

    /// <summary>
    /// Sets the default gauge frame scale and position.
    /// </summary>
    /// <param name="frame">The frame.</param>
    /// <param name="titlePosition">The title position.</param>
    private static void SetDefaultFrameTitleFontScaleAndPosition(GaugeRadialFrameStyle frame, float titlePosition = 0.33f)
    {
      // The defaults are a title scale of 0.25, a title position of 0.33 unless given, and the
      // min/max text at 0.11 scale and 0.71 position.
      frame.TitleFontScale = 0.25f;
      frame.TitlePosition = titlePosition;
      frame.MinMaxFontScale = 0.11f;
      frame.MinMaxPosition = 0.71f;
    }
    #endregion
  }
}
