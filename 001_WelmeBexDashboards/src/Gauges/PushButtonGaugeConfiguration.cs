using System;
using System.Globalization;
using System.Xml;
using WelmeBex.Utilities.XmlIo;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Configuration for the push button gauge.
  /// </summary>
  public class PushButtonGaugeConfiguration : GaugeConfiguration
  {
    #region Fields

    private PushButtonAction buttonAction;
    private GaugePushButtonStyle gaugeStyle;

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="PushButtonGaugeConfiguration"/> class.
    /// </summary>
    public PushButtonGaugeConfiguration()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PushButtonGaugeConfiguration"/> class.
    /// </summary>
    /// <param name="style">The style of the gauge.</param>
    public PushButtonGaugeConfiguration(GaugePushButtonStyle style)
      : base(style)
    {
      gaugeStyle = style;
      buttonAction = PushButtonAction.Sample;
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Sets the button action.
    /// </summary>
    /// <value>The button action.</value>
    public PushButtonAction Action
    {
      get => buttonAction;
      set
      {
        buttonAction = value;
        RaisePropertyChanged();
      }
    }

    public GaugePushButtonStyle Style
    {
      get => gaugeStyle;
      set
      {
        gaugeStyle = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    /// A button showing its text is a rectangle, a drawn one round.
    /// </summary>
    public ButtonShape ButtonShape => gaugeStyle.IsText ? ButtonShape.Rectangle : ButtonShape.Circle;

    #endregion

    #region Public methods

    public override void SetStyle(GaugeStyle style)
    {
      // The cast throws unless the style is a GaugePushButtonStyle, and the typed field is set
      // before the base stores it.
      gaugeStyle = (GaugePushButtonStyle)style;
      base.SetStyle(style);
    }

    #endregion

    #region Xml Management Methods

    /// <summary>
    /// The attribute name comes from nameof(Action), so renaming that property changes the XML
    /// attribute and old files would then default to Sample.
    /// </summary>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      XposeWriter.WriteStartElement(writer, nameof(PushButtonGaugeConfiguration));
      XposeWriter.WriteAttribute(writer, nameof(Action), buttonAction);

      base.ToXml(writer, cultureInfo);
      gaugeStyle.ToXml(writer, cultureInfo);

      XposeWriter.WriteEndElement(writer);
    }

    // Disable warning - base class is never null.
#pragma warning disable CS8775

    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo);

      // This mirrors the map configuration. The base style is wrapped as a push-button style and
      // shared with the base field before its own attributes are read.
      gaugeStyle = new GaugePushButtonStyle(style);
      style = gaugeStyle;

      gaugeStyle.FromXml(xmlNode["GaugePushButtonStyle"], cultureInfo);

      // A missing or unreadable Action attribute falls back to Sample, which matches the
      // constructor default.
      buttonAction = xmlNode.AttributeValueAsEnum(nameof(Action), PushButtonAction.Sample);
    }
#pragma warning restore CS8775
    #endregion
  }
}
