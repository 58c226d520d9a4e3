using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for an axis in a gauge.
	/// </summary>
	public class GaugeAxisStyle
	{
		/// <summary>
		/// The colours of the scale beyond and up to the current value.
		/// </summary>
		public Color UnusedSectionColor { get; set; } = Color.FromWhite(0.3f);

		public Color UsedSectionColor { get; set; } = Color.White;

		/// <summary>
		/// The colours of the scale, its labels and the reading, of the markers of the current,
		/// lowest and highest values, and of a needle beyond its thresholds.
		/// </summary>
		public ComposeColor AxisColor { get; set; } = new(new OcColor(0xFF555555));

		public ComposeColor LabelColor { get; set; } = new(OcColor.White);

		public ComposeColor ValueTextColor { get; set; } = new(OcColor.White);

		public ComposeColor MarkerColor { get; set; } = new(OcColor.White);

		public ComposeColor MinimumColor { get; set; } = new(OcColor.Green);

		public ComposeColor MaximumColor { get; set; } = new(OcColor.Red);

		public ComposeColor OverrunMarkerColor { get; set; } = new(new OcColor(0x80FFFFFF));

		public ComposeColor CriticalMarkerColor { get; set; } = new(OcColor.Red);

		public ComposeColor WarningMarkerColor { get; set; } = new(OcColor.Yellow);

		/// <summary>
		/// Where the scale starts, clockwise from the top, and how far it turns.
		/// </summary>
		public Angle StartAngle { get; set; } = Angle.FromDegrees(225);

		public Angle SweepAngle { get; set; } = Angle.FromDegrees(270);

		#region Fields

		/// <summary>
		/// The four parts start at their defaults, which a style replaces.
		/// </summary>
		GaugeAxisTickStyle _minorTicks = new();
		GaugeAxisTickStyle _majorTicks = new();
		GaugeAxisTickLabelStyle _tickLabels = new();
		GaugeAxisBaselineStyle _baseline = new();

		#endregion

		/// <summary>
		/// Gets or sets the appearance of the minor axis tick marks.
		/// </summary>
		public GaugeAxisTickStyle MinorTicks { get => _minorTicks; set => _minorTicks = value; }

		/// <summary>
		/// Gets or sets the appearance of the major axis tick marks.
		/// </summary>
		public GaugeAxisTickStyle MajorTicks { get => _majorTicks; set => _majorTicks = value; }
	
		/// <summary>
		/// Gets or sets the appearance of the axis tick mark labels.
		/// </summary>
		public GaugeAxisTickLabelStyle TickLabels { get => _tickLabels; set => _tickLabels = value; }

		/// <summary>
		/// Gets or sets the appearance of the axis baseline.
		/// </summary>
		public GaugeAxisBaselineStyle Baseline { get => _baseline; set => _baseline = value; }

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			// Each part is wrapped in its own element so FromXml can find it by name with
			// SelectSingleNode.
			writer.WriteStartElement("MinorTicks");
			_minorTicks.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			writer.WriteStartElement("MajorTicks");
			_majorTicks.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			writer.WriteStartElement("TickLabels");
			_tickLabels.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			writer.WriteStartElement("Baseline");
			_baseline.ToXml(writer, cultureInfo);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			// Parts whose element is absent keep their current values, so a partial file only
			// overrides what it names.
			XmlNode child;

			child = xmlNode.SelectSingleNode("MinorTicks");
			if (child != null)
				_minorTicks.FromXml(child, cultureInfo);

			child = xmlNode.SelectSingleNode("MajorTicks");
			if (child != null)
				_majorTicks.FromXml(child, cultureInfo);

			child = xmlNode.SelectSingleNode("TickLabels");
			if (child != null)
				_tickLabels.FromXml(child, cultureInfo);

			child = xmlNode.SelectSingleNode("Baseline");
			if (child != null)
				_baseline.FromXml(child, cultureInfo);
		}
	}
}
