using WelmeBex.Core.Graphics;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugePushButtonStyle class sets the style for the dashboard gauge PushButton.
  /// </summary>
  public class GaugePushButtonStyle : GaugeStyle
  {
    /// <summary>
    /// The file extension
    /// </summary>
    public static readonly string FileExtension = ".OctGaugePushButtonStyle";

    /// <summary>
    /// Created by SetDefaultStyle in both constructors.
    /// </summary>
    private GaugePushButtonFrameStyle frame;
    private bool useBoldFont;

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="GaugePushButtonStyle"/> class.
    /// </summary>
    public GaugePushButtonStyle() : base()
    {
      // The frame and bold flag must be set before any Xml call.
      SetDefaultStyle();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugePushButtonStyle"/> class with built-in style value.
    /// </summary>
    /// <param name="style">PushButtonGaugeBuiltInStyle value</param>
    public GaugePushButtonStyle(PushButtonGaugeBuiltInStyle style) : base()
    {
      // The defaults run first so SetNeonStyle has a frame to recolour. Unknown styles reset to
      // defaults again.
      SetDefaultStyle();
      SetStyle(style);
    }

    /// <summary>
    /// A push-button style holding the given style's frame, when it is one.
    /// </summary>
    public GaugePushButtonStyle(GaugeStyle style) : this()
    {
      if (style is GaugePushButtonStyle pushButtonStyle)
      {
        frame = pushButtonStyle.frame;
        useBoldFont = pushButtonStyle.useBoldFont;
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Must be overridden so it can be set to return the file version so it can be checked by the <see cref="FileVersionCheck(XmlNode, string)"/> method
    /// </summary>
    protected override string FileVersion => "3.2.0";

    /// <summary>
    /// Gets or sets Frame.
    /// </summary>
    /// <value>
    /// The GaugePushButtonFrameStyle.
    /// </value>
    public GaugePushButtonFrameStyle Frame { get => frame; set { frame = value; } }

    /// <summary>
    /// Gets or sets UseBoldFont.
    /// </summary>
    /// <value>
    /// The UseBoldFont.
    /// </value>
    public bool UseBoldFont { get => useBoldFont; set { useBoldFont = value; } }

    /// <summary>
    /// True when the button shows its text; else it is drawn as a round button.
    /// </summary>
    public bool IsText { get; set; } = true;

    public Color BackgroundColor => frame.InnerBackgroundColor;

    public Color TextColor => frame.TitleFontColor;

    /// <summary>
    /// The text colour of the pressed button.
    /// </summary>
    public Color AlternateTextColor => frame.AlternateInnerBackgroundColor;

    public override Color RimColor => frame.OuterBorderColor;

    public override Color FaceColor => frame.InnerBackgroundColor;
    #endregion

    #region Methods
    /// <summary>
    /// Sets the default style values.
    /// </summary>
    protected void SetDefaultStyle()
    {
      frame = new GaugePushButtonFrameStyle();
      useBoldFont = false;
    }

    /// <summary>
    /// Sets the style.
    /// </summary>
    /// <param name="style">The PushButtonGaugeBuiltInStyle value.</param>
    private void SetStyle(PushButtonGaugeBuiltInStyle style)
    {
      switch(style)
      {
        case PushButtonGaugeBuiltInStyle.NeonRed:
          SetNeonStyle(Colors.Red);
          break;
        case PushButtonGaugeBuiltInStyle.NeonOrange:
          SetNeonStyle(new Color(255, 96, 0));
          break;
        case PushButtonGaugeBuiltInStyle.NeonYellow:
          SetNeonStyle(Colors.Yellow);
          break;
        case PushButtonGaugeBuiltInStyle.NeonGreen:
          SetNeonStyle(Colors.Lime);
          break;
        case PushButtonGaugeBuiltInStyle.NeonCyan:
          SetNeonStyle(Colors.Cyan);
          break;
        case PushButtonGaugeBuiltInStyle.NeonBlue:
          SetNeonStyle(new Color(151, 0, 202));
          break;
        case PushButtonGaugeBuiltInStyle.NeonPurple:
          SetNeonStyle(new Color(255, 33, 161));
          break;
        default:
          SetDefaultStyle();
          break;
      }
    }

    /// <summary>
    /// Sets the neon style.
    /// </summary>
    /// <param name="primaryColor">Primary Color</param>
    private void SetNeonStyle(Color primaryColor)
    {
      // Neon presets also set the alternate background, new Color(255), which
      // GaugePushButtonFrameStyle saves as AltInnerBackgroundColor.
      frame.TitleFontColor = primaryColor;
      frame.OuterBorderColor = primaryColor;
      frame.InnerBorderColor = primaryColor;
      frame.InnerBackgroundColor = new Color(25);
      frame.AlternateInnerBackgroundColor = new Color(255);
    }

    /// <summary>
    /// Converts this object's values to Xml to save to file.
    /// </summary>
    /// <param name="writer">GaugePushButtonStyle XmlWriter</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
      writer.WriteStartElement("GaugePushButtonStyle"); // Write the authors output.
      writer.WriteAttributeString("FileType", this.GetType().FullName);
      writer.WriteAttributeString("FileVersion", FileVersion);
      // This sets the bold flag on every save, and the flag is never written to the file.
      this.useBoldFont = true;
      writer.WriteStartElement("GaugePushButtonFrameStyle");
      frame.ToXml(writer, cultureInfo);
      writer.WriteEndElement();
      writer.WriteEndElement(); // Close the element; ("GaugePushButtonStyle");
    }

    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugePushButtonStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      //check the file version.
      if(FileVersionCheck(xmlNode, this.GetType().FullName)) // Determine file version.
      {
        // The inline comment names GaugeFrameStyle, but the element read is
        // GaugePushButtonFrameStyle.
        XmlNode frameNode = xmlNode.SelectSingleNode("GaugePushButtonFrameStyle"); // Read GaugeFrameStyle properties.
        frame.FromXml(frameNode, cultureInfo);
      }
    }
    #endregion
  }
}
