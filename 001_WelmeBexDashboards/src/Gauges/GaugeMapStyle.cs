using WelmeBex.Core.Graphics;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeMapStyle class sets the style for the dashboard gauge Map. 
  /// </summary>
  public class GaugeMapStyle : GaugeStyle
  {
    /// <summary>
    /// The file extension
    /// </summary>
    public static readonly string FileExtension = ".OctGaugeMapStyle";

    /// <summary>
    /// SetDefaultStyle sets this. The style constructor also reaches it through the default case of
    /// SetStyle.
    /// </summary>
    private GaugeFrameStyle frame; // Frame style of the gauge.

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeMapStyle"/> class.
    /// </summary>
    public GaugeMapStyle() : base()
    {
      // The frame must exist before FromXml, which reads into it rather than replacing it.
      SetDefaultStyle();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeMapStyle"/> class with built-in style value.
    /// </summary>
    /// <param name="style">MapGaugeBuiltInStyle value. Default MapGaugeBuiltInStyle.DefaultBlack</param>
    public GaugeMapStyle(MapGaugeBuiltInStyle style) : base()
    {
      SetStyle(style);
    }

    /// <summary>
    /// A map style holding the given style's frame, when it is one.
    /// </summary>
    public GaugeMapStyle(GaugeStyle style) : this()
    {
      if (style is GaugeMapStyle mapStyle)
      {
        frame = mapStyle.frame;
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Must be overridden so it can be set to return the file version so it can be checked by the <see cref="FileVersionCheck(XmlNode, string)"/> method
    /// </summary>
    protected override string FileVersion => "3.2.0";

    /// <summary>
    /// Gets or sets Frame.
    /// </summary>
    /// <value>
    /// The GaugeFrameStyle.
    /// </value>
    public GaugeFrameStyle Frame { get => frame; set { frame = value; } }
    #endregion

    #region Methods
    /// <summary>
    /// Sets the default style values.
    /// </summary>
    protected virtual void SetDefaultStyle()
    {
      frame = new GaugeFrameStyle();
    }

    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeMapStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // The root element carries the concrete type name and version, which FileVersionCheck uses
      // to accept or skip the file.
      writer.WriteStartElement("GaugeMapStyle"); // Write the authors output.
      writer.WriteAttributeString("FileType", this.GetType().FullName);
      writer.WriteAttributeString("FileVersion", FileVersion);
      // The frame is written in the GaugeFrameStyle child element that FromXml reads.
      writer.WriteStartElement("GaugeFrameStyle");
      frame.ToXml(writer, cultureInfo);
      writer.WriteEndElement();
      writer.WriteEndElement(); // Close the element; ("GaugeMapStyle");
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeMapStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      // A template holds the style's element inside its root.
      xmlNode = xmlNode.SelectSingleNode("GaugeMapStyle") ?? xmlNode;
      //check the file version.
      if(FileVersionCheck(xmlNode, this.GetType().FullName)) // Determine file version.
      {
        // Files written before the frame had its own element hold its values in this one.
        XmlNode frameNode = xmlNode.SelectSingleNode("GaugeFrameStyle") ?? xmlNode; // Read GaugeFrameStyle properties.
        frame.FromXml(frameNode, cultureInfo);
      }
    }

    /// <summary>
    /// Sets the style.
    /// </summary>
    /// <param name="style">The style.</param>
    private void SetStyle(MapGaugeBuiltInStyle style)
    {
      // No named map styles exist, so every value falls through to the defaults.
      switch(style)
      {
        default:
          SetDefaultStyle();
          break;
      }
    }
    #endregion
  }
}
