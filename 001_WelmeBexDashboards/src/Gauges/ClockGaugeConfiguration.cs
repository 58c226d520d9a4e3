/*
 * Holds a clock gauge's settings: its clock style, 12- or 24-hour time, shape and time format,
 * plus gauge settings that are kept but not drawn. Setting the style, the 24-hour flag or the
 * shape raises the configuration-changed notification. XML writing stores the hour mode and shape
 * as attributes and hands the style and base settings to their own methods, and reading goes in
 * the same order.
 */
using System.Xml;

namespace WelmeBex.Dashboards.Gauges;

public class ClockGaugeConfiguration : GaugeConfiguration
{
    #region Private Fields
    private GaugeClockStyle style;
    private bool use24HourTime;
    private ClockGaugeShape shape;
    #endregion
    #region Constructor and Initialisation
    public ClockGaugeConfiguration()
        : base(GaugeType.RadialCompact, NumberFormat.Default)
    {
    }

    public ClockGaugeConfiguration(GaugeClockStyle style)
        : this()
    {
        SetStyle(style);
    }
    #endregion
    #region Public Properties
    public GaugeClockStyle Style
    {
        get { return style; }
        set
        {
            // The setter stores the style, then SetStyle passes it to the base, stores it again
            // and notifies.
            style = value;
            SetStyle(value);
        }
    }

    public bool Use24HourTime
    {
        get { return use24HourTime; }
        set
        {
            use24HourTime = value;
            notifyConfigurationChanged();
        }
    }

    /// <summary>
    /// What the digital clock shows: the time with seconds, without, or the date and time.
    /// </summary>
    public ClockTimeFormat TimeFormat { get; set; }

    public GaugeClockStyle GaugeStyle => style;

    public override GaugeStyle GetStyle() => style;

    /// <summary>
    /// Settings an item gives a gauge, which a clock keeps but does not draw: its value in the
    /// centre, the reading's colour, an arc, a needle and a scale.
    /// </summary>
    public bool ShowDigitalInCenter { get; set; }

    public WelmeBex.Core.Graphics.Color ValueTextColor
    {
        // Writes straight into the current style's frame, so a style must be set first.
        set => style.Frame.ValueColor = value;
    }

    public WelmeBex.Core.Graphics.Color ArcColor { get; set; }

    public float ArcWidth { get; set; }

    public WelmeBex.Core.Graphics.Color NeedleColor { get; set; }

    public float NeedleEdgeWidth { get; set; }

    public float NeedlePaddingAmount { get; set; }

    public bool ShowScale { get; set; }

    public int MajorTicks { get; set; }

    public double ScaleStart { get; set; }

    public double ScaleEnd { get; set; }

    public WelmeBex.Core.Graphics.Color ScaleColor { get; set; }

    public bool UseKiloForTicks { get; set; }

    public ClockGaugeShape Shape
    {
        get => shape;
        // Init-only, so this notification can fire only while the object is being initialised.
        init
        {
            shape = value;
            notifyConfigurationChanged();
        }
    }
    #endregion
    #region Public Methods
    public override void ToXml(XmlWriter writer, System.Globalization.CultureInfo cultureInfo)
    {
        writer.WriteStartElement("ClockGaugeConfiguration");
        // bool.ToString writes True or False, which bool.Parse reads back; the shape is written as
        // its integer in the invariant culture.
        writer.WriteAttributeString("use24HourTime", use24HourTime.ToString());
        writer.WriteAttributeString("shape", ((int)shape).ToString(System.Globalization.CultureInfo.InvariantCulture));
        style.ToXml(writer, cultureInfo);

        base.ToXml(writer, cultureInfo);
        writer.WriteEndElement();
    }

    public override void FromXml(XmlNode xmlNode, System.Globalization.CultureInfo cultureInfo)
    {
        // Missing attributes fall back to shape 0 and 12-hour time. The style is read into the
        // current instance, so one must already be set or the call throws NullReferenceException.
        shape = (ClockGaugeShape)int.Parse(xmlNode.Attributes?["shape"]?.Value ?? "0");
        use24HourTime = bool.Parse(xmlNode.Attributes?["use24HourTime"]?.Value ?? "false");
        style.FromXml(xmlNode, cultureInfo);
        base.FromXml(xmlNode, cultureInfo);
    }

    public override void SetStyle(GaugeStyle style)
    {
        base.SetStyle(style);
        // A style of any other type throws InvalidCastException here, after the base has already
        // taken it.
        var clockStyle = (GaugeClockStyle)style;
        this.style = clockStyle;
        notifyConfigurationChanged();
    }
    #endregion
}
