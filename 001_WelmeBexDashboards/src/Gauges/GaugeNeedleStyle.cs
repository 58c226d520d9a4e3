using WelmeBex.Core.Graphics;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeNeedleStyle class sets the style for the dashboard gauge Needle.
  /// </summary>
  public class GaugeNeedleStyle
  {
    /// <summary>
    /// This is plain storage. Lengths and widths are not checked for range or sign.
    /// </summary>
    private bool visible;
    private float length;
    private float width;
    private float borderWidth;
    private float startingLength;
    private bool mirror;
    private bool rotate;
    private bool canChangeRotate;

    #region Properties
    /// <summary>
    /// Gets or sets Visible.
    /// </summary>
    /// <value>
    /// The Visible.
    /// </value>
    public bool Visible { get => visible; set { visible = value; } }

    /// <summary>
    /// Gets or sets StartingLength.
    /// </summary>
    /// <value>
    /// The StartingLength.
    /// </value>
    public float StartingLength { get => startingLength; set { startingLength = value; } }

    /// <summary>
    /// Gets or sets Length.
    /// </summary>
    /// <value>
    /// The Length.
    /// </value>
    public float Length { get => length; set { length = value; } }

    /// <summary>
    /// Gets or sets Width.
    /// </summary>
    /// <value>
    /// The Width.
    /// </value>
    public float Width { get => width; set { width = value; } }

    /// <summary>
    /// Gets or sets Color.
    /// </summary>
    /// <value>
    /// The Color.
    /// </value>
    public Color Color { get; set; }

    /// <summary>
    /// The colour the needle is drawn in.
    /// </summary>
    public OcColor NeedleColor => Color;

    /// <summary>
    /// Gets or sets BorderWidth.
    /// </summary>
    /// <value>
    /// The BorderWidth.
    /// </value>
    public float BorderWidth { get => borderWidth; set { borderWidth = value; } }

    /// <summary>
    /// Gets or sets BorderColor.
    /// </summary>
    /// <value>
    /// The BorderColor.
    /// </value>
    public Color BorderColor { get; set; }

    /// <summary>
    /// Gets or sets Mirror.
    /// </summary>
    /// <value>
    /// The Mirror.
    /// </value>
    public bool Mirror { get => mirror; set { mirror = value; } }

    /// <summary>
    /// Gets or sets MirrorColor.
    /// </summary>
    /// <value>
    /// The MirrorColor.
    /// </value>
    public Color MirrorColor { get; set; }

    /// <summary>
    /// Gets or sets Rotate.
    /// </summary>
    /// <value>
    /// The Rotate.
    /// </value>
    public bool Rotate { get => rotate; set { rotate = value; } }

    /// <summary>
    /// Gets or sets CanChangeRotate.
    /// </summary>
    /// <value>
    /// The CanChangeRotate.
    /// </value>
    public bool CanChangeRotate { get => canChangeRotate; set { canChangeRotate = value; } }
    #endregion

    #region Methods
    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeNeedleStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // The attribute order here matches FromXml one for one. Add new fields to both.
      writer.WriteAttributeString("Visible", this.visible.ToString()); // will write "True" or "False"
      writer.WriteAttributeString("StartingLength", this.startingLength.ToString(cultureInfo));
      writer.WriteAttributeString("Length", this.length.ToString(cultureInfo));
      writer.WriteAttributeString("Width", this.width.ToString(cultureInfo));
      writer.WriteAttributeString("Color", this.Color.ToString());
      writer.WriteAttributeString("BorderWidth", this.borderWidth.ToString(cultureInfo));
      writer.WriteAttributeString("BorderColor", this.BorderColor.ToString());
      writer.WriteAttributeString("Mirror", this.mirror.ToString()); // will write "True" or "False"
      writer.WriteAttributeString("MirrorColor", this.MirrorColor.ToString());
      writer.WriteAttributeString("Rotate", this.rotate.ToString()); // will write "True" or "False"
      writer.WriteAttributeString("CanChangeRotate", this.canChangeRotate.ToString()); // will write "True" or "False"
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeNeedleStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public virtual void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      // Convert.ToBoolean accepts "True"/"False" in any case and throws on any other text.
      this.visible = Convert.ToBoolean(xmlNode.Attributes["Visible"].Value);
      this.startingLength = Convert.ToSingle(xmlNode.Attributes["StartingLength"].Value, cultureInfo);
      this.length = Convert.ToSingle(xmlNode.Attributes["Length"].Value, cultureInfo);
      this.width = Convert.ToSingle(xmlNode.Attributes["Width"].Value, cultureInfo);
      // Colours are parsed without the culture, so they must round-trip through Color.ToString.
      this.Color = new Color(xmlNode.Attributes["Color"].Value);
      this.borderWidth = Convert.ToSingle(xmlNode.Attributes["BorderWidth"].Value, cultureInfo);
      this.BorderColor = new Color(xmlNode.Attributes["BorderColor"].Value);
      this.mirror = Convert.ToBoolean(xmlNode.Attributes["Mirror"].Value);
      this.MirrorColor = new Color(xmlNode.Attributes["MirrorColor"].Value);
      this.rotate = Convert.ToBoolean(xmlNode.Attributes["Rotate"].Value);
      this.canChangeRotate = Convert.ToBoolean(xmlNode.Attributes["CanChangeRotate"].Value);
    }
    #endregion
  }
}
