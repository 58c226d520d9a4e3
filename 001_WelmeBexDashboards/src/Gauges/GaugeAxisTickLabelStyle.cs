using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for the labels forming part of the axes of a gauge.
	/// </summary>
	public class GaugeAxisTickLabelStyle
	{
        #region Fields

        /// <summary>
        /// Booleans are written with bool.ToString and read with bool.Parse, independent of the
        /// culture argument.
        /// </summary>
        bool _visible;
		Color _color;
		bool _rotate;
		float _fontScale;
		float _offsetFromTickline;

		#endregion

		/// <summary>
		/// Gets or sets a value indicating whether the tick mark labels are to be shown.
		/// </summary>
		public bool Visible { get => _visible; set => _visible = value; }
    
		/// <summary>
		/// Gets or sets the color to use when drawing the tick mark labels.
		/// </summary>
		public Color Color { get => _color; set => _color = value; }

		/// <summary>
		/// Gets or sets a value indicating whether tick mark labels are to be vertical or horizontal.
		/// </summary>
		/// <remarks>
		/// Radial gauges only.
		/// </remarks>
		public bool Rotate { get => _rotate; set => _rotate = value; }

		/// <summary>
		/// Gets or sets a scaling factor applied to the size of the tick mark labels' fonts, as a proportion of the gauge.
		/// </summary>
		public float FontScale { get => _fontScale; set => _fontScale = value; }

		/// <summary>
		/// Gets or sets the distance by which tick mark labels are outset from their tick marks.
		/// </summary>
		public float OffsetFromTickline { get => _offsetFromTickline; set => _offsetFromTickline = value; }

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteElementString("Visible", _visible.ToString());
			writer.WriteElementString("Color", _color.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("Rotate", _rotate.ToString());
			writer.WriteElementString("FontScale", _fontScale.ToString(cultureInfo));
			writer.WriteElementString("OffsetFromTickline", _offsetFromTickline.ToString(cultureInfo));
		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			string text;

			// Parse failures propagate, leaving fields read before the failure already updated.
			text = xmlNode.SelectSingleNode("Visible")?.InnerText;
			if (text != null)
				_visible = bool.Parse(text);

			text = xmlNode.SelectSingleNode("Color")?.InnerText;
			if (text != null)
				_color = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("Rotate")?.InnerText;
			if (text != null)
				_rotate = bool.Parse(text);

			text = xmlNode.SelectSingleNode("FontScale")?.InnerText;
			if (text != null)
				_fontScale = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("OffsetFromTickline")?.InnerText;
			if (text != null)
				_offsetFromTickline = float.Parse(text, cultureInfo);
		}
	}
}
