/*
 * Holds the look of an arc gauge's frame and reads and writes it as XML. The line length, value
 * visibility and gauge location raise FrameChanged each time they are set, even to the same value.
 * The other frame properties are plain auto-properties and raise nothing. ToXml writes those three
 * values as attributes of a GaugeArcFrameStyle element and lets the base add its content inside
 * it. FromXml reads the base part first and then the three attributes.
 */
using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;
using WelmeBex.OBD2.Colors;
using WelmeBex.Utilities.XmlIo;

namespace WelmeBex.Dashboards.Gauges
{
  public class GaugeArcFrameStyle : GaugeValueFrameStyle, IHasValueVisible
  {
    #region Fields

    private float lineLength;
    private bool valueVisible;
    private ArcGaugeLocation gaugeLocation;
    #endregion

    /// <summary>
    /// Raised when a property of the frame changes.
    /// </summary>
    public event EventHandler FrameChanged;

    /// <summary>
    /// The null-conditional call lets a property change with no subscriber attached.
    /// </summary>
    private void NotifyFrameChanged() => FrameChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// How the frame is drawn: its type, size, colour and opacity, bevel and reflection, and
    /// whether its labels show, in capitals.
    /// </summary>
    public FrameType FrameType { get; set; }

    public FrameSize FrameSize { get; set; }

    public ComposeColor FrameColor { get; set; } = new(OcColor.Black);

    public float FrameOpacity { get; set; } = UtilityConstants.DefaultAlphaOpaque;

    public ReflectionIntensity FrameReflection { get; set; }

    public bool BevelVisible { get; set; }

    public bool DisplayArcGaugeLabels { get; set; }

    public bool UseAllCaps { get; set; }
    
    #region Public properties

    /// <summary>
    /// Any float is taken as it is; no range is checked here.
    /// </summary>
    public float LineLength
    {
      get => lineLength;
      set
      {
        lineLength = value;
        NotifyFrameChanged();
      }
    }

    public bool ValueVisible
    {
      get => valueVisible;
      set
      {
        valueVisible = value;
        NotifyFrameChanged();
      }
    }

    public ArcGaugeLocation GaugeLocation
    {
      get => gaugeLocation;
      set
      {
        gaugeLocation = value;
        NotifyFrameChanged();
      }
    }
    #endregion
    
    #region Xml Management Methods
    
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      XposeWriter.WriteStartElement(writer, nameof(GaugeArcFrameStyle));

      XposeWriter.WriteAttribute(writer, nameof(LineLength), lineLength);
      XposeWriter.WriteAttribute(writer, nameof(ValueVisible), valueVisible);
      XposeWriter.WriteAttribute(writer, nameof(GaugeLocation), gaugeLocation);
      // The base's elements follow the attributes, as an element's content must.
      base.ToXml(writer, cultureInfo);
      XposeWriter.WriteEndElement(writer);
    }

    /// <summary>
    /// Fields are assigned directly, not through the properties, so reading a style raises no
    /// FrameChanged. A missing GaugeLocation attribute gives Left.
    /// </summary>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo);
      lineLength = (float)xmlNode.AttributeValue(nameof(LineLength));
      valueVisible = xmlNode.AttributeValueAsBool(nameof(ValueVisible));
      gaugeLocation = xmlNode.AttributeValueAsEnum(nameof(GaugeLocation), ArcGaugeLocation.Left);
    }
    #endregion
  }
}
