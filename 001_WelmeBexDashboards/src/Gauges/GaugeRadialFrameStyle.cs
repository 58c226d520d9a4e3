using WelmeBex.Core.Graphics;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeRadialFrameStyle class sets the style for the dashboard Radial gauge Frame.
  /// </summary>
  public class GaugeRadialFrameStyle : GaugeValueFrameStyle, IHasValueVisible
  {
    /// <summary>
    /// Size and position of the minimum and maximum labels, as fractions of the gauge.
    /// </summary>
    public float MinMaxFontScale { get; set; }

    public float MinMaxPosition { get; set; }

    /// <summary>
    /// The scale runs clockwise from the start to the end angle, in degrees from the top; equal
    /// angles make a full circle.
    /// </summary>
    private float angleStart = 225;
    private float angleEnd = 135;
    private bool valueVisible;
    private bool minMaxVisible;

    /// <summary>
    /// Gets or sets AngleStart.
    /// </summary>
    /// <value>
    /// The AngleStart.
    /// </value>
    public float AngleStart { get => angleStart; set { angleStart = value; } }

    /// <summary>
    /// Gets or sets AngleEnd.
    /// </summary>
    /// <value>
    /// The AngleEnd.
    /// </value>
    public float AngleEnd { get => angleEnd; set { angleEnd = value; } }

    /// <summary>
    /// Gets or sets a value indicating whether the ValueVisible is visible.
    /// </summary>
    /// <value>
    ///   <c>true</c> if ValueVisible; otherwise, <c>false</c>.
    /// </value>
    public bool ValueVisible { get => valueVisible; set { valueVisible = value; } }

    /// <summary>
    /// Gets or sets a value indicating whether the MinMaxVisible is visible.
    /// </summary>
    /// <value>
    ///   <c>true</c> if MinMaxVisible; otherwise, <c>false</c>.
    /// </value>
    public bool MinMaxVisible { get => minMaxVisible; set { minMaxVisible = value; } }

    /// <summary>
    /// Gets or sets MinColor.
    /// </summary>
    /// <value>
    /// The MinColor.
    /// </value>
    public Color MinColor { get; set; }

    /// <summary>
    /// Gets or sets MaxColor.
    /// </summary>
    /// <value>
    /// The MaxColor.
    /// </value>
    public Color MaxColor { get; set; }

    #region Methods
    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeRadialFrameStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // The attributes go before the base's elements, as an element's attributes must.
      // Floats go through cultureInfo, so the same culture must be passed to FromXml or decimal
      // separators will not parse.
      writer.WriteAttributeString("AngleStart", this.angleStart.ToString(cultureInfo));
      writer.WriteAttributeString("AngleEnd", this.angleEnd.ToString(cultureInfo));
      // bool.ToString gives "True" or "False", which Convert.ToBoolean reads back without a
      // culture.
      writer.WriteAttributeString("ValueVisible", this.valueVisible.ToString());

      writer.WriteAttributeString("MinMaxVisible", this.minMaxVisible.ToString());
      // The colour is written in its own string form, which the Color(string) constructor in
      // FromXml parses back.
      writer.WriteAttributeString("MinColor", this.MinColor.ToString());
      writer.WriteAttributeString("MaxColor", this.MaxColor.ToString());
      base.ToXml(writer, cultureInfo);
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeRadialFrameStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo);
      // A missing attribute makes Attributes[...] null, and .Value then throws. Every attribute
      // written by ToXml must be present.
      this.AngleStart = Convert.ToSingle(xmlNode.Attributes["AngleStart"].Value, cultureInfo);
      this.AngleEnd = Convert.ToSingle(xmlNode.Attributes["AngleEnd"].Value, cultureInfo);
      this.ValueVisible = Convert.ToBoolean(xmlNode.Attributes["ValueVisible"].Value);

      this.MinMaxVisible = Convert.ToBoolean(xmlNode.Attributes["MinMaxVisible"].Value);
      this.MinColor = new Color(xmlNode.Attributes["MinColor"].Value);
      this.MaxColor = new Color(xmlNode.Attributes["MaxColor"].Value);
    }
    #endregion
  }
}
