using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling of an axis tick mark in a gauge.
	/// </summary>
	public class GaugeAxisTickStyle
	{
        #region Fields

        /// <summary>
        /// Width and Length are written with the culture passed in, so reading must use the same
        /// culture or the values misparse.
        /// </summary>
        Color _color;
		float _width;
		float _length;

		#endregion

		/// <summary>
		/// Gets or sets the color of the axis tick marks.
		/// </summary>
		public Color Color { get => _color; set => _color = value; }
    
		/// <summary>
		/// Gets or sets the width of the axis tick marks.
		/// </summary>
		public float Width { get => _width; set => _width = value; }

		/// <summary>
		/// Gets or sets the length of the axis tick marks.
		/// </summary>
		public float Length { get => _length; set => _length = value; }

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			// Colour is stored as eight hex digits of alpha and RGB, so a fully transparent colour
			// still keeps its RGB.
			writer.WriteElementString("Color", _color.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("Width", _width.ToString(cultureInfo));
			writer.WriteElementString("Length", _length.ToString(cultureInfo));
		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			string text;

			// A missing element leaves the field unchanged; a present but malformed value throws
			// from Parse.
			text = xmlNode.SelectSingleNode("Color")?.InnerText;
			if (text != null)
				_color = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("Width")?.InnerText;
			if (text != null)
				_width = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("Length")?.InnerText;
			if (text != null)
				_length = float.Parse(text, cultureInfo);
		}

		/// <summary>
		/// Zero width and length draw no ticks; each access builds a new instance, so callers never
		/// share one.
		/// </summary>
		internal static GaugeAxisTickStyle WhiteNoTicks => new GaugeAxisTickStyle { Color = Color.FromWhite(1.0f), Width = 0.0f, Length = 0.0f };
		internal static GaugeAxisTickStyle BlackNoTicks => new GaugeAxisTickStyle { Color = Color.FromWhite(0.0f), Width = 0.0f, Length = 0.0f };
	}
}
