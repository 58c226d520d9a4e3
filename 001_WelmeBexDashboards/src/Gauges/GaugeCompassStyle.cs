/*
 * Holds the look of a compass gauge: a rose of direction tines drawn over the radial axis, ranges
 * and cursors that come from the base class. Each constructor applies one of two built-in looks
 * through SetStyle, which sets the frame angles, axis parts, ranges, cursors, frame colours and
 * rose together. ToXml writes a Version element first, then Rose, Axis and Cursors. FromXml reads
 * those three parts back into the existing objects, so any element missing from the XML leaves the
 * current value, normally the built-in look, in place.
 */
using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for a gauge view displaying a compass.
	/// </summary>
	public class GaugeCompassStyle : GaugeRadialStyle
	{
		#region Fields

		/// <summary>
		/// Each read of DefaultStyle builds a new rose, so no two compass styles share one. The
		/// initializer runs before any constructor body, so SetStyle can write into it.
		/// </summary>
		GaugeCompassRoseStyle _rose = GaugeCompassRoseStyle.DefaultStyle;

		#endregion

		#region Constuction

		/// <summary>
		/// Initializes a new GaugeCompassStyle with default values.
		/// </summary>
		public GaugeCompassStyle()
		{
			SetDefaultStyle();
		}

		/// <summary>
		/// Initializes a new GaugeCompassStyle with one of the built-in styles.
		/// </summary>
		/// <param name="style">Built-in style to use.</param>
		public GaugeCompassStyle(CompassGaugeBuiltInStyle style)
		{
			// A style value that SetStyle does not list changes nothing here, leaving the field
			// defaults as they are.
			SetStyle(style);
		}

		#endregion

        #region Informational

        /// <summary>
        /// Gets or sets the appearance of the rose in the face of the gauge.
        /// </summary>
        public GaugeCompassRoseStyle Rose { get => _rose; set => _rose = value; }

        #endregion

		#region Operations

		/// <summary>
		/// Applies a default styling to this object.
		/// </summary>
		protected override void SetDefaultStyle()
		{
			SetStyle(CompassGaugeBuiltInStyle.Classic);
		}

		/// <summary>
		/// Writes the gauge's style properties to an XML stream.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="cultureInfo"></param>
		public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			// FromXml below skips the Version element and reads only the named parts.
			writer.WriteComment("Version should always be listed first because the file format might change");
			writer.WriteElementString("Version", FileVersion);

			writer.WriteStartElement("Rose");
			_rose.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			writer.WriteStartElement("Axis");
			_axis.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			// Each cursor writes its own element inside Cursors, and FromXml turns each child back
			// into one GaugeCursor in the same order.
			writer.WriteStartElement("Cursors");
			foreach (GaugeCursor cursor in _cursors)
				cursor.ToXml(writer, cultureInfo);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the gauge's style properties to an XML node.
		/// </summary>
		/// <param name="xmlNode"></param>
		/// <param name="cultureInfo"></param>
		public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			XmlNodeList children = xmlNode.ChildNodes;

			XmlNode node = xmlNode.SelectSingleNode("Rose");
			if (node != null)
				_rose.FromXml(node, cultureInfo);

			node = xmlNode.SelectSingleNode("Axis");
			if (node != null)
				_axis.FromXml(node, cultureInfo);

			node = xmlNode.SelectSingleNode("Cursors");
			if (node != null)
			{
				// A Cursors element, even an empty one, replaces every existing cursor. With no
				// Cursors element the current cursors are kept.
				_cursors.Clear();
				children = node.ChildNodes;
				node = children.Item(0);
				// Walks siblings from the first child until NextSibling returns null. An empty
				// Cursors element therefore leaves the list empty.
				while (node != null)
				{
					GaugeCursor cursor = new GaugeCursor();
					cursor.FromXml(node, cultureInfo);
					_cursors.Add(cursor);
					node = node.NextSibling;
				}
			}
		}

        /// <summary>
        /// Overwrites each part it touches rather than merging, so it can be applied over an
        /// earlier look. Rose keeps the same object and only its fields change, while the axis
        /// parts are replaced with new objects.
        /// </summary>
        private void SetStyle(CompassGaugeBuiltInStyle style)
        {
            switch(style)
            {
                case CompassGaugeBuiltInStyle.Classic:
					// Equal start and end angles make the axis a full circle from the top.
					_frame.AngleStart = 0;
					_frame.AngleEnd = 0;

					// Minor and major ticks share length and colour and differ only in width, 0.01
					// against 0.02.
					_axis.MinorTicks = new GaugeAxisTickStyle
					{
						Width = 0.01f,
						Length = 0.375f,
						Color = Color.FromWhite(0.65f)
					};

					_axis.MajorTicks = new GaugeAxisTickStyle
					{
						Width = 0.02f,
						Length = 0.375f,
						Color = Color.FromWhite(0.65f)
					};

					// The labels are configured but hidden, because Visible is false.
					_axis.TickLabels = new GaugeAxisTickLabelStyle
					{
						Visible = false,
						Rotate = true,
						FontScale = 0.06f,
						OffsetFromTickline = 0.03f,
						Color = Color.FromWhite(0.65f)
					};

					_axis.Baseline = new GaugeAxisBaselineStyle
					{
						Position = 0.25f,
						Width = 0.05f,
						Color = Color.FromWhite(0.65f)
					};

					// Classic draws no coloured ranges, and exactly one cursor remains after the
					// clear.
					_ranges.Clear();

					_cursors.Clear();
					AddCursor(new GaugeCursorStyle(0.25f, Color.FromRgba(220, 200, 30), new GaugeCursorShapeStyle()));

					_frame.FrameThickness = 0.0f;
					_frame.SetToFrameless();

                    // A width of 0.03 replaces the 0.25 that DefaultStyle gave. The lengths keep
                    // the same 0.45 and 0.30.
                    _rose.Visible = true;
                    _rose.Color = Color.FromWhite(1.0f);
                    _rose.Width = 0.03f;
                    _rose.MajorLength = 0.45f;
                    _rose.MinorLength = 0.30f;
                    break;

                // Retro differs from Classic in its darker greys, its three ranges and its cursor
                // with a custom shape.
                case CompassGaugeBuiltInStyle.Retro:
                    _frame.AngleStart = 0;
                    _frame.AngleEnd = 0;

                    _axis.MinorTicks = new GaugeAxisTickStyle
                    {
                        Width = 0.01f,
                        Length = 0.375f,
                        Color = Color.FromWhite(0.3f)
                    };

                    _axis.MajorTicks = new GaugeAxisTickStyle
                    {
                        Width = 0.02f,
                        Length = 0.375f,
                        Color = Color.FromWhite(0.2f)
                    };

                    _axis.TickLabels = new GaugeAxisTickLabelStyle
                    {
                        Visible = false,
                        Rotate = true,
                        FontScale = 0.06f,
                        OffsetFromTickline = 0.03f,
                        Color = Color.FromWhite(0.2f)
                    };

                    _axis.Baseline = new GaugeAxisBaselineStyle
                    {
                        Position = 0.25f,
                        Width = 0.03f,
                        Color = Color.FromWhite(0.2f)
                    };

                    _ranges.Clear();

                    GaugeRangeStyle neRange;
                    GaugeRangeStyle seRange;
                    GaugeRangeStyle yRange;

                    // The ranges are added first, and the objects AddRange returns are configured
                    // below.
                    neRange = AddRange(new GaugeRangeStyle());
                    seRange = AddRange(new GaugeRangeStyle());
                    yRange = AddRange(new GaugeRangeStyle());

                    // Each arc starts where the previous one ends, as rotation plus sweep shows: 0
                    // to 90, then 90 to 180, then 180 to 360.
                    neRange.Visible = true;
                    neRange.ArcSweep = 90;
                    neRange.ArcRotation = 0;
                    neRange.BarLengthScale = 1.0f;
                    neRange.BarWidth = 0.03f;
                    neRange.Position = 0.25f;
                    neRange.Color = Color.FromRgba(255, 83, 73);

                    seRange.Visible = true;
                    seRange.ArcSweep = 90;
                    seRange.ArcRotation = 90;
                    seRange.BarLengthScale = 1.0f;
                    seRange.BarWidth = 0.03f;
                    seRange.Position = 0.25f;
                    seRange.Color = Color.FromRgba(82, 105, 235);

					yRange.Visible = true;
					yRange.ArcSweep = 180;
					yRange.ArcRotation = 180;
					yRange.BarLengthScale = 1.0f;
					yRange.BarWidth = 0.03f;
					yRange.Position = 0.25f;
					yRange.Color = Color.FromWhite(0.2f);

					// Clearing before AddCursor leaves this as the only cursor, whatever the style
					// held before.
					_cursors.Clear();
					AddCursor(new GaugeCursorStyle(0.25f, Color.FromRgba(30, 30, 30), new GaugeCursorShapeStyle(50, Color.FromRgba(220, 200, 30), 0.5f, 0.3f, 0.0f, false, 0.0f)));

					_frame.FrameThickness = 0.0f;

                    _frame.SetToFrameless();

                    _rose.Visible = true;
                    _rose.Color = Color.FromWhite(0.3f);
                    _rose.Width = 0.03f;
                    _rose.MajorLength = 0.45f;
                    _rose.MinorLength = 0.30f;
                    break;
            }
        }

		#endregion

		#region Constants

		/// <summary>
		/// Default file name extension for files containing serialized gauge styles of this class.
		/// </summary>
		public static readonly string FileExtension = ".dscompassstyle";

		#endregion
	}
}
