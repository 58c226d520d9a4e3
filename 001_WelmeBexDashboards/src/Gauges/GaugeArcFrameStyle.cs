using System.Globalization;
using System.Xml;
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
    
    #region Public properties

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
      
      base.ToXml(writer, cultureInfo);
      
      // The attribute names come from the property names, so renaming a property breaks reading of
      // saved files.
      XposeWriter.WriteAttribute(writer, nameof(LineLength), lineLength);
      XposeWriter.WriteAttribute(writer, nameof(ValueVisible), valueVisible);
      XposeWriter.WriteAttribute(writer, nameof(GaugeLocation), gaugeLocation);
      XposeWriter.WriteEndElement(writer);
    }

    /// <summary>
    /// The fields are set directly, so loading raises no frame-changed notifications.
    /// </summary>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo);
      // LineLength is read with no default, unlike GaugeLocation.
      lineLength = (float)xmlNode.AttributeValue(nameof(LineLength));
      valueVisible = xmlNode.AttributeValueAsBool(nameof(ValueVisible));
      // A missing GaugeLocation falls back to the left or bottom side, which matches the neon
      // preset.
      gaugeLocation = xmlNode.AttributeValueAsEnum(nameof(GaugeLocation), ArcGaugeLocation.LeftOrBottomSide);
    }
    #endregion
  }
}
