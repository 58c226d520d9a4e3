using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for the frame and display area of a gauge view displaying a dial.
	/// </summary>
	public class GaugeValueFrameStyle : GaugeFrameStyle
	{
		#region Private data

		/// <summary>
		/// These extend the base frame fields for gauges that show a value and its units.
		/// </summary>
		Color _unitsColor;
		float _unitsFontScale;
		float _unitsPosition;
		float _unitsHorizontalPosition;
		Color _valueColor;
		float _valueFontScale;
		float _valuePosition;
		float _valueHorizontalPosition;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the color to use when drawing the units label.
		/// </summary>
		public Color UnitsColor { get => _unitsColor; set => _unitsColor = value; }

		/// <summary>
		/// Gets or sets the scaling factor applied to the size of the units label, as a proportion of the gauge.
		/// </summary>
		public float UnitsFontScale { get => _unitsFontScale; set => _unitsFontScale = value; }

		/// <summary>
		/// Gets or sets the position of the gauge's units label.
		/// </summary>
		public float UnitsPosition { get => _unitsPosition; set => _unitsPosition = value; }

		/// <summary>
		/// Gets or sets the horizontal offset of the gauge's units label.
		/// </summary>
		public float UnitsHorizontalPosition { get => _unitsHorizontalPosition; set => _unitsHorizontalPosition = value; }

		/// <summary>
		/// Gets or sets the color to use when drawing the numeric value.
		/// </summary>
		public Color ValueColor { get => _valueColor; set => _valueColor = value; }

		/// <summary>
		/// Gets or sets the scaling factor applied to the size of the numeric value, as a proportion of the gauge.
		/// </summary>
		public float ValueFontScale { get => _valueFontScale; set => _valueFontScale = value; }

		/// <summary>
		/// Gets or sets the position of the numeric value.
		/// </summary>
		public float ValuePosition { get => _valuePosition; set => _valuePosition = value; }

		/// <summary>
		/// Gets or sets the horizontal offset of the numberic value.
		/// </summary>
		public float ValueHorizontalPosition { get => _valueHorizontalPosition; set => _valueHorizontalPosition = value; }

		#endregion

		#region Operations

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			// Base fields are written first; order does not matter to FromXml, which looks up by
			// name.
			base.ToXml(writer, cultureInfo);
			writer.WriteElementString("UnitsColor", _unitsColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("UnitsFontScale", _unitsFontScale.ToString(cultureInfo));
			writer.WriteElementString("UnitsPosition", _unitsPosition.ToString(cultureInfo));
			writer.WriteElementString("UnitsHorizontalPosition", _unitsHorizontalPosition.ToString(cultureInfo));
			writer.WriteElementString("ValueColor", _valueColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("ValueFontScale", _valueFontScale.ToString(cultureInfo));
			writer.WriteElementString("ValuePosition", _valuePosition.ToString(cultureInfo));
			writer.WriteElementString("ValueHorizontalPosition", _valueHorizontalPosition.ToString(cultureInfo));

		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			string text;

			// Missing elements keep current values so files from before these fields still load.
			text = xmlNode.SelectSingleNode("UnitsColor")?.InnerText;
			if (text != null)
				_unitsColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("UnitsFontScale")?.InnerText;
			if (text != null)
				_unitsFontScale = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("UnitsPosition")?.InnerText;
			if (text != null)
				_unitsPosition = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("UnitsHorizontalPosition")?.InnerText;
			if (text != null)
				_unitsHorizontalPosition = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("ValueColor")?.InnerText;
			if (text != null)
				_valueColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("ValueFontScale")?.InnerText;
			if (text != null)
				_valueFontScale = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("ValuePosition")?.InnerText;
			if (text != null)
				_valuePosition = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("ValueHorizontalPosition")?.InnerText;
			if (text != null)
				_valueHorizontalPosition = float.Parse(text, cultureInfo);

			// The base fields are read last, after this class's own fields.
			base.FromXml(xmlNode, cultureInfo);
		}

		#endregion
	}
}
