#nullable enable
using System.Xml;

namespace WelmeBex.Dashboards.Gauges;

public class ArcGaugeConfiguration : GaugeConfiguration
{
    #region Private Fields
    private ValueMultiplier valueMultiplier = ValueMultiplier.x1;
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
    /// <summary>
    /// The size the gauge is designed at; its drawing keeps these proportions.
    /// </summary>
    public float DesignWidth => 200;

    public float DesignHeight => 200;

    /// <summary>
    /// Set, the value is rounded to DecimalPlaces before it is shown.
    /// </summary>
    public bool RoundToDecimalPlaces { get; set; }

    public int DecimalPlaces => NumDecimals.IntValue;

    /// <summary>
    /// The steps between labelled and between all ticks of the scale: five labelled steps, four
    /// ticks each.
    /// </summary>
    public double MajorIncrement => (maxValue - minValue) / 5;

    public double MinorIncrement => MajorIncrement / 4;

    /// <summary>
    /// The width of the arcs along the scale.
    /// </summary>
    public float InnerArcWidth { get; set; } = 8;

    public Microsoft.Maui.Graphics.Color TextColor => FontConfiguration.TextColor;

    public string Title => Title1;

    /// <summary>
    /// The units of the value, the units a custom multiplier shows, and the units shown under a
    /// multiplied scale.
    /// </summary>
    public string Units { get; set; } = string.Empty;

    public string CustomUnits { get; set; } = string.Empty;

    public string DisplayUnit { get; set; } = string.Empty;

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

    public override GaugeStyle GetStyle() => style;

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
        this.style = arcStyle;

        minValue = (double)arcStyle.RangeMinimum;
        maxValue = (double)arcStyle.RangeMaximum;

        notifyConfigurationChanged();
    }

    /// <summary>
    /// min and max are written in the supplied culture, so reading them back needs the same
    /// culture; the multiplier by its name. The base settings are written inside this element.
    /// </summary>
    public override void ToXml(XmlWriter writer, System.Globalization.CultureInfo cultureInfo)
    {
        writer.WriteStartElement("ArcGaugeConfiguration");

        writer.WriteAttributeString("min", minValue.ToString(cultureInfo));
        writer.WriteAttributeString("max", maxValue.ToString(cultureInfo));
        writer.WriteAttributeString("multiplier", valueMultiplier.ToString());
        style.ToXml(writer, cultureInfo);

        base.ToXml(writer, cultureInfo);

        writer.WriteEndElement();
    }

    public override void FromXml(XmlNode xmlNode, System.Globalization.CultureInfo cultureInfo)
    {
        // Throws if the node has no attributes at all. A missing min or max attribute passes null
        // to stringToDouble.
        minValue = stringToDouble(xmlNode.Attributes!["min"]?.Value, cultureInfo);
        maxValue = stringToDouble(xmlNode.Attributes["max"]?.Value, cultureInfo);
        // A file written before the multiplier was saved has none: the multiplier stays as it is.
        if (Enum.TryParse(xmlNode.Attributes["multiplier"]?.Value, out ValueMultiplier multiplier))
            valueMultiplier = multiplier;
        // The saved style's parts are read into the preset's, which keeps what they do not save.
        style.Axis.FromXml(xmlNode, cultureInfo);
        if (xmlNode[nameof(GaugeArcFrameStyle)] is XmlNode frame)
            style.Frame.FromXml(frame, cultureInfo);
        if (xmlNode[nameof(GaugeRangeStyle)] is XmlNode range)
            style.Range.FromXml(range, cultureInfo);

        base.FromXml(xmlNode, cultureInfo);
    }
    #endregion
}
