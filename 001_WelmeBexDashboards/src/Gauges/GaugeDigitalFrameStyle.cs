/*
 * Defines a digital gauge frame style on top of the value frame style, with its title font scale
 * fixed at 0.3 and its title position at 0.06. The white and black presets both start from these
 * title settings, and FromXml applies them again after the base has read its values.
 */
using WelmeBex.Core.Graphics;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// GaugeDigitalFrameStyle class sets the style for the dashboard Digital gauge Frame.
  /// </summary>
  public class GaugeDigitalFrameStyle : GaugeValueFrameStyle
  {
    #region Methods
    /// <summary>
    /// Sets this objects values from an XmlNode
    /// </summary>
    /// <param name="xmlNode">GaugeDigitalFrameStyle XmlNode</param>
    /// <param name="cultureInfo">CultureInfo</param>
    public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
    {
      base.FromXml(xmlNode, cultureInfo);
      // Set after the base read, so these values replace any title scale or position the base
      // loaded.
      this.TitleFontScale = 0.3f;
      this.TitlePosition = 0.06f;
    }
    #endregion

    internal static GaugeDigitalFrameStyle DefaultWhite
    {
      get
      {
        GaugeDigitalFrameStyle frame = new GaugeDigitalFrameStyle();
        frame.SetDefaultTitleFontScaleAndPosition();
        return frame;
      }
    }
    /// <summary>
    /// Same title settings as the white preset, plus white outer border and title text over a black
    /// inner background.
    /// </summary>
    internal static GaugeDigitalFrameStyle DefaultBlack
    {
      get
      {
        GaugeDigitalFrameStyle frame = new GaugeDigitalFrameStyle();
        frame.SetDefaultTitleFontScaleAndPosition();
        frame.OuterBorderColor = Color.White;
        frame.InnerBorderColor = new Color(85);
        frame.InnerBackgroundColor = Color.Black;
        frame.TitleFontColor = Color.White;

        return frame;
      }
    }

    /// <summary>
    /// Holds the same numbers FromXml writes, so a change must be made in both places.
    /// </summary>
    internal void SetDefaultTitleFontScaleAndPosition()
    {
      TitleFontScale = 0.3f;
      TitlePosition = 0.06f;
    }
  }
}
