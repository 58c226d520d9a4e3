using WelmeBex.Core.Graphics;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// A GaugeRangeStyle class has properties that sets the dashboard gauge Range.
  /// </summary>
  public class GaugeRangeStyle
  {
    /// <summary>
    /// This always starts as an empty list. FromXml replaces it rather than appending.
    /// </summary>
    private List<GaugeRange> ranges; // The ranges to draw.
    private float rangeInnerPosition; // The inner position to Draw the Ranges; 0 to 1f
    private float rangeOuterPosition; // The outer position to Draw the Ranges; 0 to 1f
    private float rangeBorderWidth; // The width of the rangeBorder; 1 to 10
    private float fillInnerPosition; // The inner position to Draw the Fill; 0 to 1f
    private float fillOuterPosition; // The outer position to Draw the Fill; 0 to 1f
    private float fillBorderWidth; // The width of the FillBorder; 1 to 10
    private bool fillEnabled; // Indicates whether or not the Fill is or is not enabled. Default is false.

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeRangeStyle"/> class.
    /// </summary>
    public GaugeRangeStyle()
    {
      // An empty list lets ToXml write a range style with no Range children.
      Ranges = new List<GaugeRange>();
    }

    #region Properties
    /// <summary>
    /// Sets the list of ranges.
    /// </summary>
    /// <value>
    /// The ranges.
    /// </value>
    public List<GaugeRange> Ranges { get => ranges; private set { this.ranges = value; } }

    /// <summary>
    /// Gets or sets RangeInnerPosition.
    /// </summary>
    /// <value>
    /// The range inner position.
    /// </value>
    public float RangeInnerPosition { get => rangeInnerPosition; set { this.rangeInnerPosition = value; } }

    /// <summary>
    /// Gets or sets RangeOuterPosition.
    /// </summary>
    /// <value>
    /// The range outer position.
    /// </value>
    public float RangeOuterPosition { get => rangeOuterPosition; set { this.rangeOuterPosition = value; } }

    /// <summary>
    /// Gets or sets the the RangeBorderWidth.
    /// </summary>
    /// <value>
    /// The range border width.
    /// </value>
    public float RangeBorderWidth { get => rangeBorderWidth; set { this.rangeBorderWidth = value; } }

    /// <summary>
    /// Gets or sets RangeBorderColor.
    /// </summary>
    /// <value>
    /// The range color of the border.
    /// </value>
    public Color RangeBorderColor { get; set; }

    /// <summary>
    /// Gets or sets the the FillEnabled.
    /// </summary>
    /// <value>
    /// The fill enabled.
    /// </value>
    public bool FillEnabled { get => fillEnabled; set { this.fillEnabled = value; } }

    /// <summary>
    /// Gets or sets FillInnerPosition.
    /// </summary>
    /// <value>
    /// The fill inner position.
    /// </value>
    public float FillInnerPosition { get => fillInnerPosition; set { this.fillInnerPosition = value; } }

    /// <summary>
    /// Gets or sets FillOuterPosition.
    /// </summary>
    /// <value>
    /// The fill outer position.
    /// </value>
    public float FillOuterPosition { get => fillOuterPosition; set { this.fillOuterPosition = value; } }

    /// <summary>
    /// Gets or sets FillColor.
    /// </summary>
    /// <value>
    /// The fill color.
    /// </value>
    public Color FillColor { get; set; }

    /// <summary>
    /// Gets or sets the the FillBorderWidth.
    /// </summary>
    /// <value>
    /// The fill border width.
    /// </value>
    public float FillBorderWidth { get => fillBorderWidth; set { this.fillBorderWidth = value; } }

    /// <summary>
    /// Gets or sets FillBorderColor.
    /// </summary>
    /// <value>
    /// The fill color of the border.
    /// </value>
    public Color FillBorderColor { get; set; }

    /// <summary>
    /// A coloured arc along a round scale: shown or not, its turn and start in degrees clockwise
    /// from the top, its distance in from the rim, length scale and width as parts of the radius,
    /// and its colour.
    /// </summary>
    public bool Visible { get; set; }

    public float ArcSweep { get; set; }

    public float ArcRotation { get; set; }

    public float Position { get; set; }

    public float BarLengthScale { get; set; } = 1.0F;

    public float BarWidth { get; set; }

    public Color Color { get; set; }

    /// <summary>
    /// Which bands an arc gauge colours: the critical and warning ranges, and a colour bar whose
    /// colour runs along the scale.
    /// </summary>
    public bool HasCriticalRange { get; set; }

    public bool HasWarningRange { get; set; }

    public bool HasColorBarMarkers { get; set; }

    public GaugeColorBarRange ColorBarRange { get; set; }
    #endregion

    #region Methods
    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeRangeStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // This class writes its own element, unlike the needle, whose caller wraps it.
      // GaugeRadialStyle relies on this.
      writer.WriteStartElement("GaugeRangeStyle"); // Start the Range element

      writer.WriteAttributeString("RangeInnerPosition", rangeInnerPosition.ToString(cultureInfo));
      writer.WriteAttributeString("RangeOuterPosition", rangeOuterPosition.ToString(cultureInfo));
      writer.WriteAttributeString("RangeBorderWidth", rangeBorderWidth.ToString(cultureInfo));
      writer.WriteAttributeString("RangeBorderColor", RangeBorderColor.ToString());
      writer.WriteAttributeString("FillEnabled", fillEnabled.ToString());
      writer.WriteAttributeString("FillInnerPosition", fillInnerPosition.ToString(cultureInfo));
      writer.WriteAttributeString("FillOuterPosition", fillOuterPosition.ToString(cultureInfo));
      writer.WriteAttributeString("FillColor", FillColor.ToString());
      writer.WriteAttributeString("FillBorderWidth", fillBorderWidth.ToString(cultureInfo));
      writer.WriteAttributeString("FillBorderColor", FillBorderColor.ToString());

      // Each range writes a child "Range" element, which FromXml reads back with
      // SelectNodes("Range").
      foreach(GaugeRange range in this.ranges) // Write the ranges elements
      {
        range.ToXml(writer, cultureInfo);
      }

      writer.WriteEndElement(); // Close the RangeStyle element
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeRangeStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public virtual void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      // Ranges
      XmlNodeList rangeList = xmlNode.SelectNodes("Range"); // Read range properties
      // A new list means a reload never duplicates earlier ranges. No Range children gives an
      // empty list.
      Ranges = new List<GaugeRange>();

      foreach(XmlNode node in rangeList)
      {
        // Min and max are not ordered or checked for overlap, so a range with min greater than max
        // loads as it is.
        float rangeMinValue = Convert.ToSingle(node.Attributes["MinValue"].Value, cultureInfo);
        float rangeMaxValue = Convert.ToSingle(node.Attributes["MaxValue"].Value, cultureInfo);
        Color rangeColor = new Color(node.Attributes["Color"].Value);
        // The object initialiser uses the setters. The fields are read back only by
        // GaugeRange.ToXml.
        GaugeRange range = new GaugeRange { MinValue = rangeMinValue, MaxValue = rangeMaxValue, Color = rangeColor };
        ranges.Add(range);
      }

      // Ranges are read before these attributes, so a missing attribute throws after the list has
      // already been replaced.
      this.RangeInnerPosition = Convert.ToSingle(xmlNode.Attributes["RangeInnerPosition"].Value, cultureInfo);
      this.RangeOuterPosition = Convert.ToSingle(xmlNode.Attributes["RangeOuterPosition"].Value, cultureInfo);
      this.RangeBorderWidth = Convert.ToSingle(xmlNode.Attributes["RangeBorderWidth"].Value, cultureInfo);
      RangeBorderColor = new Color(xmlNode.Attributes["RangeBorderColor"].Value);
      this.FillInnerPosition = Convert.ToSingle(xmlNode.Attributes["FillInnerPosition"].Value, cultureInfo);
      this.FillOuterPosition = Convert.ToSingle(xmlNode.Attributes["FillOuterPosition"].Value, cultureInfo);
      this.FillBorderWidth = Convert.ToSingle(xmlNode.Attributes["FillBorderWidth"].Value, cultureInfo);
      this.FillColor = new Color(xmlNode.Attributes["FillColor"].Value);
      this.FillBorderColor = new Color(xmlNode.Attributes["FillBorderColor"].Value);
      this.FillEnabled = Convert.ToBoolean(xmlNode.Attributes["FillEnabled"].Value);
    }

    #endregion
  }

  /// <summary>
  /// The colours a colour bar runs between, from the start of the scale to its end.
  /// </summary>
  public sealed class GaugeColorBarRange(ComposeColor startColor, ComposeColor endColor)
  {
    public ComposeColor StartColor { get; } = startColor;

    public ComposeColor EndColor { get; } = endColor;
  }

  /// <summary>
  /// A GaugeRange class has properties that sets the dashboard gauge Range.
  /// </summary>
  public class GaugeRange
  {
    /// <summary>
    /// Both values are in the gauge's value units and are stored as given.
    /// </summary>
    private float minValue; // The minimum range the range should start drawing
    private float maxValue; // The maximum range the range should stop drawing

    #region Properties
    /// <summary>
    /// Gets or sets the the minimum value to draw the range.
    /// </summary>
    /// <value>
    /// The minimum value to draw the range.
    /// </value>
    public float MinValue { get => minValue; set { this.minValue = value; } }

    /// <summary>
    /// Gets or sets the the maximum value to draw the range.
    /// </summary>
    /// <value>
    /// The maximum value to draw the range.
    /// </value>
    public float MaxValue { get => maxValue; set { this.maxValue = value; } }

    /// <summary>
    /// Gets or sets the the Color of the range.
    /// </summary>
    /// <value>
    /// The Color of the range.
    /// </value>
    public Color Color { get; set; }
    #endregion

    #region Methods
    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeRange XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // Each range is one element with three attributes, matching what GaugeRangeStyle.FromXml
      // expects.
      writer.WriteStartElement("Range"); // Range Element
      writer.WriteAttributeString("MinValue", this.minValue.ToString(cultureInfo));
      writer.WriteAttributeString("MaxValue", this.maxValue.ToString(cultureInfo));
      writer.WriteAttributeString("Color", this.Color.ToString());
      writer.WriteEndElement(); // Range Element
    }
    #endregion
  }
}
