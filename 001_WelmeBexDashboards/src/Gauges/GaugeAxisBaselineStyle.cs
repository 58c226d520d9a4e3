using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for an axis baseline in a gauge.
	/// </summary>
	public class GaugeAxisBaselineStyle
	{
        #region Fields

        /// <summary>
        /// Position and Width are proportions of the gauge size, not absolute units.
        /// </summary>
        Color _color;
		float _position;
		float _width;

		#endregion

		/// <summary>
		/// Gets or sets the axis baseline color.
		/// </summary>
		public Color Color { get => _color; set => _color = value; }

		/// <summary>
		/// Gets or sets the position of the axis baseline, as a proportion of the gauge.
		/// </summary>
		public float Position { get => _position; set => _position = value; }

		/// <summary>
		/// Gets or sets the width of the axis baseline, as a proportion of the gauge.
		/// </summary>
		public float Width { get => _width; set => _width = value; }

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteElementString("Color", _color.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("Position", _position.ToString(cultureInfo));
			writer.WriteElementString("Width", _width.ToString(cultureInfo));
		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			string text;

			// Missing elements keep the current values, so older files without a field still load.
			text = xmlNode.SelectSingleNode("Color")?.InnerText;
			if (text != null)
				_color = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("Position")?.InnerText;
			if (text != null)
				_position = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("Width")?.InnerText;
			if (text != null)
				_width = float.Parse(text, cultureInfo);
		}

		/// <summary>
		/// Width 0 hides the baseline while keeping its position at 0.25 for later use.
		/// </summary>
		internal static GaugeAxisBaselineStyle DefaultWhite => new GaugeAxisBaselineStyle { Color = Color.FromWhite(1.0f), Position = 0.25f, Width = 0.0f };
		internal static GaugeAxisBaselineStyle DefaultBlack => new GaugeAxisBaselineStyle { Color = Color.FromWhite(0.0f), Position = 0.25f, Width = 0.0f };
	}
}
