using WelmeBex.Core.Graphics;
using WelmeBex.Utilities;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeGraphAxisStyle class sets the axis style for the GaugeGraph class.
  /// </summary>
  public class GaugeGraphAxisStyle
  {
    /// <summary>
    /// The widths, label scale and label count are stored unvalidated. Zero or negative values pass
    /// straight through the XML.
    /// </summary>
    private float graphLineWidth; // Width of the plotted line.
    private float axisLineWidth; // Width of the axis line.
    private float labelFontScale; // Font scale of the labels.
    private int numberOfYAxisLabels; // Number of labels on the y-axis.
    private float gridLineWidth; // Width of the grid lines.

    #region Properties
    /// <summary>
    /// Gets or sets GraphLineWidth.
    /// </summary>
    /// <value>
    /// The GraphLineWidth.
    /// </value>
    public float GraphLineWidth { get => graphLineWidth; set { graphLineWidth = value; } }

    /// <summary>
    /// Gets or sets GraphColor.
    /// </summary>
    /// <value>
    /// The GraphColor.
    /// </value>
    public Color GraphColor { get; set; }

    /// <summary>
    /// Gets or sets AxisLineWidth.
    /// </summary>
    /// <value>
    /// The AxisLineWidth.
    /// </value>
    public float AxisLineWidth { get => axisLineWidth; set { axisLineWidth = value; } }

    /// <summary>
    /// Gets or sets LabelFontScale.
    /// </summary>
    /// <value>
    /// The LabelFontScale.
    /// </value>
    public float LabelFontScale { get => labelFontScale; set { labelFontScale = value; } }

    /// <summary>
    /// Gets or sets NumberOfYAxisLabels.
    /// </summary>
    /// <value>
    /// The NumberOfYAxisLabels.
    /// </value>
    public int NumberOfYAxisLabels { get => numberOfYAxisLabels; set { numberOfYAxisLabels = value; } }

    /// <summary>
    /// Gets or sets AxisColor.
    /// </summary>
    /// <value>
    /// The AxisColor.
    /// </value>
    public Color AxisColor { get; set; }

    /// <summary>
    /// Gets or sets GridLineWidth.
    /// </summary>
    /// <value>
    /// The GridLineWidth.
    /// </value>
    public float GridLineWidth { get => gridLineWidth; set { gridLineWidth = value; } }

    /// <summary>
    /// Gets or sets GridColor.
    /// </summary>
    /// <value>
    /// The GridColor.
    /// </value>
    public Color GridColor { get; set; }
    #endregion

    #region Methods
    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugeGraphAxisStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // Numeric attributes use cultureInfo, while colours use Color.ToString. FromXml mirrors both
      // choices.
      writer.WriteAttributeString("GraphLineWidth", graphLineWidth.ToString(cultureInfo));
      writer.WriteAttributeString("GraphColor", GraphColor.ToString());
      writer.WriteAttributeString("AxisLineWidth", axisLineWidth.ToString(cultureInfo));
      writer.WriteAttributeString("LabelFontScale", labelFontScale.ToString(cultureInfo));
      // The label count is an int written with the culture, and FromXml parses it with
      // Convert.ToInt32 using the same culture.
      writer.WriteAttributeString("NumberOfYAxisLabels", numberOfYAxisLabels.ToString(cultureInfo));
      writer.WriteAttributeString("AxisColor", AxisColor.ToString());
      writer.WriteAttributeString("GridLineWidth", gridLineWidth.ToString(cultureInfo));
      writer.WriteAttributeString("GridColor", GridColor.ToString());
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeGraphAxisStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      // Every attribute is required. A missing one gives a null attribute and throws, leaving the
      // earlier fields already overwritten.
      graphLineWidth = Convert.ToSingle(xmlNode.Attributes["GraphLineWidth"].Value, cultureInfo);
      GraphColor = new Color(xmlNode.Attributes["GraphColor"].Value);
      axisLineWidth = Convert.ToSingle(xmlNode.Attributes["AxisLineWidth"].Value, cultureInfo);
      labelFontScale = Convert.ToSingle(xmlNode.Attributes["LabelFontScale"].Value, cultureInfo);
      numberOfYAxisLabels = Convert.ToInt32(xmlNode.Attributes["NumberOfYAxisLabels"].Value, cultureInfo);
      AxisColor = new Color(xmlNode.Attributes["AxisColor"].Value);
      gridLineWidth = Convert.ToSingle(xmlNode.Attributes["GridLineWidth"].Value, cultureInfo);
      GridColor = new Color(xmlNode.Attributes["GridColor"].Value);
    }
    #endregion
  }
}
