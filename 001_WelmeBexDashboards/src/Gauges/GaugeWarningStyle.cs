namespace WelmeBex.Dashboards.Gauges;

using WelmeBex.Core;
using System.Xml;

/// <summary>
/// A class that holds all the individual warnings for a gauge.
/// </summary>
public class GaugeWarningStyle
{
    /// <summary>
    /// Backing field for <see cref="Warnings"/>
    /// </summary>
    private List<GaugeWarning> gaugeWarnings = [];

    /// <summary>
    /// Sets the warnings.
    /// </summary>
    /// <value>The warnings.</value>
    public List<GaugeWarning> Warnings
    {
        get => gaugeWarnings;
        // The private setter means the list can be replaced only from inside this class, as
        // FromXml does.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set => gaugeWarnings = value;
    }

    /// <summary>
    /// The colour of the first warning, which is made when there is none.
    /// </summary>
    public WelmeBex.Core.Graphics.Color Color
    {
        set => FirstWarning.Color = value;
    }

    /// <summary>
    /// The threshold of the first warning, which is made when there is none.
    /// </summary>
    public double Value
    {
        set => FirstWarning.Value = value;
    }

    private GaugeWarning FirstWarning
    {
        get
        {
            if (gaugeWarnings.Count == 0)
            {
                gaugeWarnings.Add(new GaugeWarning { Comparison = ThresholdComparison.GreaterThan });
            }

            return gaugeWarnings[0];
        }
    }

    /// <summary>
    /// Writes this instance to an xml document.
    /// </summary>
    /// <param name="writer">The writer to write to.</param>
    /// <param name="cultureInfo">The culture.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
        // Each warning gets its own element, and FromXml reads back only direct children with this
        // same key.
        foreach (var warning in gaugeWarnings)
        {
            writer.WriteStartElement(XmlKeys.GaugeWarning);
            warning.ToXml(writer, cultureInfo);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Loads this instance from a section of an xml document.
    /// </summary>
    /// <param name="xmlNode">The xml node.</param>
    /// <param name="cultureInfo">The culture.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
        // The parsed warnings are collected in a new list so the existing warnings are not touched
        // until parsing has finished.
        var warnings = new List<GaugeWarning>();

        // The "./" prefix limits the match to direct children, so warning elements nested deeper
        // are ignored.
        XmlNodeList? warningNodes = xmlNode.GetNodesForXPath("./" + XmlKeys.GaugeWarning);

        // When warningNodes is null the comparison is false, so the loop is skipped and the result
        // is an empty warning list.
        for (var i = 0; i < warningNodes?.Count; ++i)
        {
            XmlNode? warningNode = warningNodes.Item(i);
            if (warningNode is not null)
            {
                var warning = new GaugeWarning();

                warning.FromXml(warningNode, cultureInfo);

                warnings.Add(warning);
            }
        }

        // An exception thrown by a single warning's FromXml leaves the previous list in place,
        // because the field is reassigned only here.
        gaugeWarnings = warnings;
        Warnings = gaugeWarnings;
    }
}

/// <summary>
/// A class that holds information about a Gauge warning
/// </summary>
public class GaugeWarning
{
    /// <summary>
    /// Backing field for <see cref="Value"/>
    /// </summary>
    private double thresholdValue;

    /// <summary>
    /// Backing field for <see cref="Comparison"/>
    /// </summary>
    private ThresholdComparison thresholdComparison;

    /// <summary>
    /// Backing field for <see cref="Value2"/>
    /// </summary>
    private double thresholdValue2;

    /// <summary>
    /// Backing field for <see cref="Comparison2"/>
    /// </summary>
    private ThresholdComparison thresholdComparison2;

    /// <summary>
    /// Backing field for <see cref="Color"/>
    /// </summary>
    private WelmeBex.Core.Graphics.Color color;

    /// <summary>
    /// Backing field for <see cref="Name"/>
    /// </summary>
    private string name;

    public GaugeWarning()
    {
    }

    /// <summary>
    /// A warning of the given comparisons, thresholds and colour, named as the designer numbers
    /// it. The id, the second name, the value after the first threshold and the last number are
    /// another version's, which this warning, one threshold a comparison, does not hold.
    /// </summary>
    public GaugeWarning(int id, string name, string secondName, ThresholdComparison comparison, double value, double otherValue,
        ThresholdComparison comparison2, double value2, System.Drawing.Color color, int otherNumber)
    {
        this.name = name;
        thresholdComparison = comparison;
        thresholdValue = value;
        thresholdComparison2 = comparison2;
        thresholdValue2 = value2;
        this.color = new WelmeBex.Core.Graphics.Color((uint)color.ToArgb());
    }

    /// <summary>
    /// The warning's name: its number among the gauge's warnings.
    /// </summary>
    public string Name
    {
        get => name;
        set => name = value;
    }

    /// <summary>
    /// Sets the value that the comparison is made to.
    /// </summary>
    /// <value>The value.</value>
    public double Value
    {
        get => thresholdValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => thresholdValue = value;
    }

    /// <summary>
    /// Sets the type of comparison to do.
    /// </summary>
    /// <value>The comparison.</value>
    public ThresholdComparison Comparison
    {
        get => thresholdComparison;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => thresholdComparison = value;
    }

    /// <summary>
    /// Sets the color to use if the warning is triggered.
    /// </summary>
    /// <value>The color.</value>
    public WelmeBex.Core.Graphics.Color Color
    {
        get => color;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => color = value;
    }

    /// <summary>
    /// Sets the second value that the comparison is made to.
    /// </summary>
    public double Value2
    {
        get => thresholdValue2;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => thresholdValue2 = value;
    }

    /// <summary>
    /// Sets the second type of comparison to do.
    /// </summary>
    public ThresholdComparison Comparison2
    {
        get => thresholdComparison2;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => thresholdComparison2 = value;
    }

    /// <summary>
    /// Writes the specified writer.
    /// </summary>
    /// <param name="writer">The writer.</param>
    /// <param name="cultureInfo">The culture.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
        // The values are written in invariant form, while the color uses the culture that was
        // passed in.
        writer.WriteNumAttributeString(XmlKeys.ThresholdValue, thresholdValue);
        writer.WriteNonNullableAttributeString(XmlKeys.ThresholdComparison, thresholdComparison.ToString());
        // The color is always written with an alpha of 1.0 here.
        writer.WriteColor(XmlKeys.Color, 1.0F, Microsoft.Maui.Graphics.Color.FromInt((int)color), cultureInfo);
        writer.WriteNumAttributeString(XmlKeys.ThresholdValue2, thresholdValue2);
        // The second comparison is stored by its enum name, so renaming a ThresholdComparison
        // member breaks reading of existing files.
        writer.WriteNonNullableAttributeString(XmlKeys.ThresholdComparison2, thresholdComparison2.ToString());
        if (name is not null)
        {
            writer.WriteAttributeString(XmlKeys.WarningName, name);
        }
    }

    /// <summary>
    /// Reads what ToXml writes; missing attributes keep their values.
    /// </summary>
    public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
        if (xmlNode.AttributeText(XmlKeys.ThresholdValue) is { } value)
        {
            thresholdValue = double.Parse(value, CultureInfo.InvariantCulture);
        }

        if (xmlNode.AttributeText(XmlKeys.ThresholdComparison) is { } comparison)
        {
            thresholdComparison = Enum.Parse<ThresholdComparison>(comparison);
        }

        if (xmlNode.AttributeText(XmlKeys.Color) is { } colorText)
        {
            color = new WelmeBex.Core.Graphics.Color(colorText);
        }

        if (xmlNode.AttributeText(XmlKeys.ThresholdValue2) is { } value2)
        {
            thresholdValue2 = double.Parse(value2, CultureInfo.InvariantCulture);
        }

        if (xmlNode.AttributeText(XmlKeys.ThresholdComparison2) is { } comparison2)
        {
            thresholdComparison2 = Enum.Parse<ThresholdComparison>(comparison2);
        }

        name = xmlNode.AttributeText(XmlKeys.WarningName) ?? name;
    }

    /// <summary>
    /// True when the value meets the first comparison and, where one is set, the second.
    /// </summary>
    public bool IsWarning(double value) =>
        Compare(value, thresholdComparison, thresholdValue)
        && (thresholdComparison2 == ThresholdComparison.None || Compare(value, thresholdComparison2, thresholdValue2));

    private static bool Compare(double value, ThresholdComparison comparison, double threshold) => comparison switch
    {
        ThresholdComparison.EqualTo => value == threshold,
        ThresholdComparison.NotEqualTo => value != threshold,
        ThresholdComparison.GreaterThan => value > threshold,
        ThresholdComparison.LessThan => value < threshold,
        ThresholdComparison.LessThanOrEqual => value <= threshold,
        ThresholdComparison.GreaterThanOrEqual => value >= threshold,
        _ => false,
    };

    public Microsoft.Maui.Graphics.Color WarningColor => color.AsMaui;

    /// <summary>
    /// The range the warning covers, for drawing it: from the lower to the upper threshold.
    /// </summary>
    public double LowerValue => thresholdComparison2 == ThresholdComparison.None ? thresholdValue : Math.Min(thresholdValue, thresholdValue2);

    public double UpperValue => thresholdComparison2 == ThresholdComparison.None ? thresholdValue : Math.Max(thresholdValue, thresholdValue2);
}
