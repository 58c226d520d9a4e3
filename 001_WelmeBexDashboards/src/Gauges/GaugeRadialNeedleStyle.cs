using WelmeBex.Core.Graphics;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeRadialNeedleStyle class sets the style for the dashboard radial gauge Needle.
  /// </summary>
  public class GaugeRadialNeedleStyle : GaugeNeedleStyle
  {
    /// <summary>
    /// The knob fields add to the base needle attributes on the same element.
    /// </summary>
    private float knobRadius;
    private float knobBorderWidth;

    #region Properties
    /// <summary>
    /// Gets or sets KnobRadius.
    /// </summary>
    /// <value>
    /// The KnobRadius.
    /// </value>
    public float KnobRadius { get => knobRadius; set { knobRadius = value; } }

    /// <summary>
    /// Gets or sets KnobBorderWidth.
    /// </summary>
    /// <value>
    /// The KnobBorderWidth.
    /// </value>
    public float KnobBorderWidth { get => knobBorderWidth; set { knobBorderWidth = value; } }

    /// <summary>
    /// Gets or sets KnobColor.
    /// </summary>
    /// <value>
    /// The KnobColor.
    /// </value>
    public Color KnobColor { get; set; }

    /// <summary>
    /// Gets or sets KnobBorderColor.
    /// </summary>
    /// <value>
    /// The KnobBorderColor.
    /// </value>
    public Color KnobBorderColor { get; set; }
    #endregion

    #region Methods
    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeRadialNeedleStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // The base is written first, so all needle attributes share one element. Each element can
      // hold an attribute name only once, so names must differ from the base names.
      base.ToXml(writer, cultureInfo);
      writer.WriteAttributeString("KnobBorderWidth", this.knobBorderWidth.ToString(cultureInfo));
      writer.WriteAttributeString("KnobBorderColor", this.KnobBorderColor.ToString());
      writer.WriteAttributeString("KnobRadius", this.knobRadius.ToString(cultureInfo));
      writer.WriteAttributeString("KnobColor", this.KnobColor.ToString());
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeRadialNeedleStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      // The base reads first. Attribute lookup is by name, so the order here is free and need not
      // match ToXml.
      base.FromXml(xmlNode, cultureInfo);
      this.knobBorderWidth = Convert.ToSingle(xmlNode.Attributes["KnobBorderWidth"].Value, cultureInfo);
      this.KnobBorderColor = new Color(xmlNode.Attributes["KnobBorderColor"].Value);
      this.knobRadius = Convert.ToSingle(xmlNode.Attributes["KnobRadius"].Value, cultureInfo);
      this.KnobColor = new Color(xmlNode.Attributes["KnobColor"].Value);
    }
    #endregion
  }
}
