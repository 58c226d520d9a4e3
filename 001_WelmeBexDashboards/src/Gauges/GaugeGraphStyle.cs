using WelmeBex.Core.Graphics;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeGraphStyle class sets the style for the dashboard gauge Graph.
  /// </summary>
  public class GaugeGraphStyle : GaugeDigitalStyle
  {
    /// <summary>
    /// The file extension
    /// </summary>
    public static readonly string FileExtension = ".OctGaugeGraphStyle";

    /// <summary>
    /// This must be created before FromXml or SetStyle touch it. SetDefaultStyle creates it.
    /// </summary>
    private GaugeGraphAxisStyle axis; // Axis style for the graph.

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeGraphStyle"/> class.
    /// </summary>
    public GaugeGraphStyle() : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeGraphStyle"/> class with built-in style value.
    /// style value.
    /// </summary>
    /// <param name="style">GraphGaugeBuiltInStyle value. Default GraphGaugeBuiltInStyle.DefaultGreen</param>
    public GaugeGraphStyle(GraphGaugeBuiltInStyle style) : base()
    {
      // SetStyle assumes axis and Frame already exist, so the base constructor must have created
      // them, presumably through the overridden SetDefaultStyle.
      SetStyle(style);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets Axis.
    /// </summary>
    /// <value>
    /// The GaugeGraphAxisStyle.
    /// </value>
    public GaugeGraphAxisStyle Axis
    {
      get => axis;
      set { axis = value; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Sets the default style values.
    /// </summary>
    protected override void SetDefaultStyle()
    {
      // The axis is replaced before the base defaults run. Any axis assigned earlier is discarded.
      axis = new GaugeGraphAxisStyle();
      axis.GraphColor = new Color(37, 151, 15);
      axis.AxisColor = Color.White;
      axis.GridColor = Color.White;
      // Lines, labels and grid are drawn at these sizes until the user changes them.
      axis.GraphLineWidth = 2;
      axis.AxisLineWidth = 2;
      axis.LabelFontScale = 0.3f;
      axis.NumberOfYAxisLabels = 5;
      axis.GridLineWidth = 1;
      // The base is called last, so anything it resets in the frame happens after the axis is
      // built.
      base.SetDefaultStyle();
    }

    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeGraphStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      base.ToXml(writer, cultureInfo); // Write the inherited GaugeDigitalStyle properties.
      // The axis is nested in its own child element. FromXml selects that same element name, so
      // the two must stay in step.
      writer.WriteStartElement("GaugeGraphAxisStyle"); // Write the Axis properties to the authors output.
      axis.ToXml(writer, cultureInfo);
      writer.WriteEndElement(); // Close the element; ("GaugeGraphAxisStyle");
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeGraphStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo); // Read inherited GaugeDigitalStyle properties.

      // If the element is missing, SelectSingleNode returns null and axis.FromXml then fails when
      // reading attributes.
      XmlNode graphAxisStyleNode = xmlNode.SelectSingleNode("GaugeGraphAxisStyle"); // Read this class properties.
      axis.FromXml(graphAxisStyleNode, cultureInfo);
    }

    /// <summary>
    /// Sets the style.
    /// </summary>
    /// <param name="style">The style.</param>
    private void SetStyle(GraphGaugeBuiltInStyle style)
    {
      // Default* cases change only the axis colours and keep the frame. Black* cases also recolour
      // the frame to black on white.
      switch (style)
      {
        case GraphGaugeBuiltInStyle.DefaultGreen:
          axis.GraphColor = new Color(37, 151, 15);
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.DefaultGray:
          axis.GraphColor = new Color(180);
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.DefaultOrange:
          axis.GraphColor = Colors.Orange;
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.DefaultYellow:
          axis.GraphColor = Colors.Yellow;
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.DefaultCyan:
          axis.GraphColor = Colors.Cyan;
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.DefaultPurple:
          axis.GraphColor = new Color(181, 62, 255);
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.DefaultRed:
          axis.GraphColor = Colors.Red;
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.DefaultBlue:
          axis.GraphColor = new Color(26, 131, 255);
          axis.AxisColor = Color.White;
          axis.GridColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackGreen:
          axis.GraphColor = new Color(37, 151, 15);
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          // Frame comes from the base class and must be non-null here.
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackGray:
          axis.GraphColor = new Color(180);
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackOrange:
          axis.GraphColor = Colors.Orange;
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackYellow:
          axis.GraphColor = Colors.Yellow;
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackCyan:
          axis.GraphColor = Colors.Cyan;
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackPurple:
          axis.GraphColor = new Color(181, 62, 255);
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackRed:
          axis.GraphColor = Colors.Red;
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.BlackBlue:
          axis.GraphColor = new Color(26, 131, 255);
          axis.AxisColor = Color.Black;
          axis.GridColor = Color.Black;
          Frame.TitleFontColor = Color.Black;
          Frame.OuterBorderColor = Color.Black;
          Frame.InnerBorderColor = Color.Black;
          Frame.InnerBackgroundColor = Color.White;
          break;
        case GraphGaugeBuiltInStyle.NeonRed:
          // The neon presets share one helper, and only the primary colour differs.
          SetNeonStyle(Colors.Red);
          break;
        case GraphGaugeBuiltInStyle.NeonOrange:
          SetNeonStyle(new Color(255, 96, 0));
          break;
        case GraphGaugeBuiltInStyle.NeonYellow:
          SetNeonStyle(Colors.Yellow);
          break;
        case GraphGaugeBuiltInStyle.NeonGreen:
          SetNeonStyle(Colors.Lime);
          break;
        case GraphGaugeBuiltInStyle.NeonCyan:
          SetNeonStyle(Colors.Cyan);
          break;
        case GraphGaugeBuiltInStyle.NeonBlue:
          SetNeonStyle(new Color(151, 0, 202));
          break;
        case GraphGaugeBuiltInStyle.NeonPurple:
          SetNeonStyle(new Color(255, 33, 161));
          break;
        default:
          // Unknown values reset everything to the defaults, including a new axis object.
          SetDefaultStyle();
          break;
      }
    }

    /// <summary>
    /// Sets the neon style.
    /// </summary>
    /// <param name="primaryColor">Primary Color</param>
    private void SetNeonStyle(Color primaryColor)
    {
      Frame.TitleFontColor = primaryColor;
      Frame.OuterBorderColor = primaryColor;
      Frame.InnerBorderColor = primaryColor;
      // Every neon style uses the same dark inner background, new Color(25).
      Frame.InnerBackgroundColor = new Color(25);

      // The graph line, axis and grid all take the primary colour, so they are not told apart in
      // neon styles.
      axis.GraphColor = primaryColor;
      axis.AxisColor = primaryColor;
      axis.GridColor = primaryColor;
    }

    /// <summary>
    /// Sets the default gauge frame scale and position.
    /// </summary>
    /// <param name="frame">The frame.</param>
    private static void SetDefaultFrameTitleFontScaleAndPosition(GaugeDigitalFrameStyle frame)
    {
      // This only forwards to the frame's own helper.
      frame.SetDefaultTitleFontScaleAndPosition();
    }
    #endregion
  }
}
