using WelmeBex.Core.Graphics;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugePushButtonFrameStyle class sets the style for the dashboard gauge PushButton. 
  /// </summary>
  public class GaugePushButtonFrameStyle : GaugeFrameStyle, IHasAlternateInnerBackgroundColor
  {
    #region Properties
    /// <summary>
    /// Gets or sets PushedInnerBackgroundColor.
    /// </summary>
    /// <value>
    /// The PushedInnerBackgroundColor.
    /// </value>
    public Color PushedInnerBackgroundColor { get; set; }

    /// <summary>
    /// Gets or sets AlternateInnerBackgroundColor.
    /// </summary>
    /// <value>
    /// The AlternateInnerBackgroundColor.
    /// </value>
    public Color AlternateInnerBackgroundColor { get; set; }

    /// <summary>
    /// Gets AlternateInnerBackgroundColorName.
    /// </summary>
    /// <value>
    /// The name of the AlternateInnerBackgroundColor
    /// </value>
    public string AlternateInnerBackgroundColorName
    {
      // This reads the name of the stored colour, as exposed by the
      // IHasAlternateInnerBackgroundColor interface.
      get { return AlternateInnerBackgroundColor.Name; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugePushButtonFrameStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // The attribute name is the short "AltInnerBackgroundColor", unlike the property name.
      // FromXml uses the same short form.
      writer.WriteAttributeString("PushedInnerBackgroundColor", this.PushedInnerBackgroundColor.ToString());
      writer.WriteAttributeString("AltInnerBackgroundColor", this.AlternateInnerBackgroundColor.ToString());
      // The base frame's elements follow the attributes on the same element.
      base.ToXml(writer, cultureInfo);
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugePushButtonFrameStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo);
      // Both colours are required. Older files without them fail here.
      this.PushedInnerBackgroundColor = new Color(xmlNode.Attributes["PushedInnerBackgroundColor"].Value);
      this.AlternateInnerBackgroundColor = new Color(xmlNode.Attributes["AltInnerBackgroundColor"].Value);
    }
    #endregion
  }
}
