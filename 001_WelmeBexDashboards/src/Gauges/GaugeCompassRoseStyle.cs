using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the appearance of the north/east/south/west rose in the face of a GaugeCompassView.
	/// </summary>
	public class GaugeCompassRoseStyle
	{
		#region Fields

		bool _visible;
		Color _color;
		float _width;
		float _majorLength;
		float _minorLength;

		#endregion

		/// <summary>
		/// Gets or sets a value indicating whether the gauge's rose is visible.
		/// </summary>
		public bool Visible { get => _visible; set => _visible = value; }

		/// <summary>
		/// Gets or sets the color of the rose.
		/// </summary>
		public Color Color { get => _color; set => _color = value; }

		/// <summary>
		/// Gets or sets the width of the rose tines, as a proportion of the gauge.
		/// </summary>
		public float Width { get => _width; set => _width = value; }

		/// <summary>
		/// Gets or sets the length of the north, east, south, and west tines, as a proportion of the gauge.
		/// </summary>
		public float MajorLength { get => _majorLength; set => _majorLength = value; }

		/// <summary>
		/// Gets or sets the length of northeast, southeast, southwest, and northwest tines, as a proportion of the gauge.
		/// </summary>
		public float MinorLength { get => _minorLength; set => _minorLength = value; }

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteElementString("Visible", _visible.ToString());
			writer.WriteElementString("Color", _color.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("Width", _width.ToString(cultureInfo));
			writer.WriteElementString("MajorLength", _majorLength.ToString(cultureInfo));
			writer.WriteElementString("MinorLength", _minorLength.ToString(cultureInfo));
		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			string text;

			text = xmlNode.SelectSingleNode("Visible")?.InnerText;
			if (text != null)
				_visible = bool.Parse(text);

			text = xmlNode.SelectSingleNode("Color")?.InnerText;
			if (text != null)
				_color = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("Width")?.InnerText;
			if (text != null)
				_width = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("MajorLength")?.InnerText;
			if (text != null)
				_majorLength = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("MinorLength")?.InnerText;
			if (text != null)
				_minorLength = float.Parse(text, cultureInfo);
		}

		internal static GaugeCompassRoseStyle DefaultStyle => new GaugeCompassRoseStyle { Visible = true, Color = Color.FromWhite(1.0f), Width = 0.25f, MajorLength = 0.45f, MinorLength = 0.30f };
	}
}
