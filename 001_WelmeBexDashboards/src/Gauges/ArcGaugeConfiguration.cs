#nullable enable
using System.Xml;

namespace WelmeBex.Dashboards.Gauges;

public class ArcGaugeConfiguration : GaugeConfiguration
{
    #region Private Fields
    private ValueMultiplier valueMultiplier;
    private double minValue;
    private double maxValue;
    private GaugeArcStyle style;
    #endregion
    #region Constructor

    public ArcGaugeConfiguration(GaugeArcStyle style)
        : this()
    {
        SetStyle(style);
    }

    public ArcGaugeConfiguration()
        : base(GaugeType.Radial, NumberFormat.Default)
    {
    }
    #endregion

    #region Public Properties
    public ValueMultiplier ValueMultiplier
    {
        get { return valueMultiplier; }
        set
        {
            valueMultiplier = value;
            notifyConfigurationChanged();
        }
    }

    public double MinValue
    {
        get { return minValue; }
        set
        {
            minValue = value;
            notifyConfigurationChanged();
        }
    }

    public double MaxValue
    {
        get { return maxValue; }
        set
        {
            maxValue = value;
            notifyConfigurationChanged();
        }
    }

    public GaugeArcStyle Style
    {
        get { return style; }
        set
        {
            style = value;
            SetStyle(value);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Applying a style resets MinValue and MaxValue to the style's range. Any range set earlier is
    /// lost.
    /// </summary>
    public override void SetStyle(GaugeStyle style)
    {
        base.SetStyle(style);
        var arcStyle = (GaugeArcStyle)style;

        minValue = (double)arcStyle.RangeMinimum;
        maxValue = (double)arcStyle.RangeMaximum;

        notifyConfigurationChanged();
    }

    /// <summary>
    /// min and max are written in the supplied culture, so reading them back needs the same
    /// culture. The base settings are written inside this element.
    /// </summary>
    public override void ToXml(XmlWriter writer, System.Globalization.CultureInfo cultureInfo)
    {
        writer.WriteStartElement("ArcGaugeConfiguration");

        writer.WriteAttributeString("min", minValue.ToString(cultureInfo));
        writer.WriteAttributeString("max", maxValue.ToString(cultureInfo));

        base.ToXml(writer, cultureInfo);

        writer.WriteEndElement();
    }

    public override void FromXml(XmlNode xmlNode, System.Globalization.CultureInfo cultureInfo)
    {
        // Throws if the node has no attributes at all. A missing min or max attribute passes null
        // to stringToDouble.
        minValue = stringToDouble(xmlNode.Attributes!["min"]?.Value, cultureInfo);
        maxValue = stringToDouble(xmlNode.Attributes["max"]?.Value, cultureInfo);

        base.FromXml(xmlNode, cultureInfo);
    }
    #endregion
}
