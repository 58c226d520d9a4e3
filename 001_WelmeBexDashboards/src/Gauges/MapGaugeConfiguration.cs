using System.Globalization;
using System.Xml;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.XmlIo;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Configuration for the map gauge.
  /// </summary>
  public class MapGaugeConfiguration : GaugeConfiguration
  {
    #region Fields
    
    private MapDisplayMode mapDisplayMode;
    private GaugeMapStyle gaugeStyle;
            
    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="MapGaugeConfiguration"/> class.
    /// </summary>
    /// <param name="style">The style of the map gauge.</param>
    public MapGaugeConfiguration(GaugeMapStyle style)
      : base(style)
    {
      gaugeStyle = style;
      mapDisplayMode = MapDisplayMode.Street;
    }

    /// <summary>
    /// Creates the configuration from a configuration Xml node.
    /// </summary>
    public MapGaugeConfiguration()
    {
    }

    #endregion
    
    #region Public properties

    /// <summary>
    /// Sets the map display mode.
    /// </summary>
    /// <value>The map display mode.</value>
    public MapDisplayMode MapDisplayMode
    {
      get => mapDisplayMode;
      set
      {
        mapDisplayMode = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    /// The shape the map is shown in.
    /// </summary>
    public MapGaugeShape Shape { get; set; }

    /// <summary>
    /// The size of the map, once the view is loaded.
    /// </summary>
    public MapSettings Settings { get; set; }

    public GaugeMapStyle Style
    {
      get => gaugeStyle;
      set
      {
        gaugeStyle = value;
        RaisePropertyChanged();
      }
    }

    #endregion

    #region Public methods

    public override void SetStyle(GaugeStyle style)
    {
      // Throws InvalidCastException unless the style passed in is a GaugeMapStyle.
      gaugeStyle = (GaugeMapStyle)style;
      base.SetStyle(style);
    }

    #endregion

    #region Xml Management Methods
    
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      // The base fields, the style and the display mode are all written inside one
      // MapGaugeConfiguration element, and FromXml reads them back from that same node.
      XposeWriter.WriteStartElement(writer, nameof(MapGaugeConfiguration));
      XposeWriter.WriteAttribute(writer, nameof(MapDisplayMode), mapDisplayMode);
      
      base.ToXml(writer, cultureInfo);

      gaugeStyle.ToXml(writer, cultureInfo);

      XposeWriter.WriteEndElement(writer);
    }

    // Disable warning - base class is never null.
#pragma warning disable CS8775

    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo);

      // The base FromXml has already filled style. It is wrapped here as a map style, and both
      // references are then pointed at the same object so that they stay in sync.
      gaugeStyle = new GaugeMapStyle(style);
      style = gaugeStyle;
      
      gaugeStyle.FromXml(xmlNode["GaugeMapStyle"], cultureInfo);
      
      // For files at version 12, the display mode is taken from the global settings and the stored
      // attribute is ignored. Any other version reads the attribute and falls back to the street
      // map.
      if (XposeXmlVersion.HasCurrentVersion(12, "12"))
      {
        mapDisplayMode = WelmeBex.Utilities.Settings.Settings.Instance.MapDisplayMode;
      }
      else
      {
        mapDisplayMode = xmlNode.AttributeValueAsEnum(nameof(MapDisplayMode), MapDisplayMode.Street);
      }
    }
#pragma warning restore CS8775

    #endregion
  }
}
