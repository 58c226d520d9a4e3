using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for the frame and display area of a gauge view displaying a clock face.
	/// </summary>
	public class ClockGaugeFrameStyle : GaugeFrameStyle
	{
		#region Fields

		/// <summary>
		/// Set by the concrete style; defaults to zero values until then.
		/// </summary>
		Color _valueColor;
		float _valueFontScale;

		#endregion

		/// <summary>
		/// Gets or sets the color to use when drawing the numeric value.
		/// </summary>
		public Color ValueColor { get => _valueColor; set => _valueColor = value; }

		/// <summary>
		/// Gets or sets the scaling factor applied to the size of the numeric value, as a proportion of the gauge.
		/// </summary>
		public float ValueFontScale { get => _valueFontScale; set => _valueFontScale = value; }

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			base.ToXml(writer, cultureInfo);

			writer.WriteElementString("ValueColor", _valueColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("ValueFontScale", _valueFontScale.ToString(cultureInfo));
		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			string text;

			// Own fields are read before the base ones, the reverse of ToXml, which is harmless
			// since lookups are by name.
			text = xmlNode.SelectSingleNode("ValueColor")?.InnerText;
			if (text != null)
				_valueColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("ValueFontScale")?.InnerText;
			if (text != null)
				_valueFontScale = float.Parse(text, cultureInfo);

			base.FromXml(xmlNode, cultureInfo);
		}
	}
}
