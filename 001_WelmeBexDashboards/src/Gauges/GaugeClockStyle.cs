using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for a gauge view displaying a clock face.
	/// </summary>
	public class GaugeClockStyle : GaugeStyle
	{
		#region Private data

		/// <summary>
		/// Created at declaration so SetStyle, called from the constructors, can configure it.
		/// </summary>
		ClockGaugeFrameStyle _frame = new ClockGaugeFrameStyle();

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new GageClockStyle with default values.
		/// </summary>
		public GaugeClockStyle()
		{
            SetDefaultStyle();
		}

		/// <summary>
		/// Initializes a new GaugeClockStyle with one of the built-in styles.
		/// </summary>
		/// <param name="style">Built-in style to use.</param>
		public GaugeClockStyle(ClockGaugeBuiltInStyle style)
		{
            SetStyle(style);
		}

		#endregion

		#region Informational

		/// <summary>
		/// Version number for a file containing a serialized GaugeClockStyle, as of the last modifications therewithin.
		/// </summary>
		protected override string FileVersion { get { return "4.33.0"; } }

		/// <summary>
		/// Gets or sets the appearance of the gauge's frame and display area.
		/// </summary>
		public ClockGaugeFrameStyle Frame { get => _frame; set => _frame = value; }

		#endregion

		#region Operations

		/// <summary>
		/// Applies a default styling to this object.
		/// </summary>
		protected void SetDefaultStyle()
		{
			SetStyle(ClockGaugeBuiltInStyle.Neon);
		}

		/// <summary>
		/// Unlisted enum values fall through the switch and leave the style unchanged.
		/// </summary>
		void SetStyle(ClockGaugeBuiltInStyle style)
		{
			switch (style)
			{
				case ClockGaugeBuiltInStyle.Dark:
					_frame.FrameThickness = 0.08f;
					_frame.SetToDark();
					break;

				case ClockGaugeBuiltInStyle.DarkRed:
					// Three hands are set, by index, with a fixed grey shape for each.
					_frame.FrameThickness = 0.00f;

					SetCursor(0, new GaugeCursorStyle(
						0.125f, Color.FromRgba(220, 200, 30),
						new GaugeCursorShapeStyle(180.0f, Color.FromRgba(100, 100, 100), 0.5f, 0.1f, 0.0f, false, 0.0f)));

					SetCursor(1, new GaugeCursorStyle(
						0.09f, Color.FromRgba(225, 225, 225),
						new GaugeCursorShapeStyle(180.0f, Color.FromRgba(100, 100, 100), 0.5f, 0.1f, 0.0f, false, 0.0f)));

					SetCursor(2, new GaugeCursorStyle(
						0.075f, Color.FromRgba(255, 130, 130),
						new GaugeCursorShapeStyle(180.0f, Color.FromRgba(100, 100, 100), 0.5f, 0.1f, 0.0f, false, 0.0f)));

					_frame.SetDarkRedBackground();
					break;

				case ClockGaugeBuiltInStyle.Neon:
					_frame.FrameThickness = 0.00f;

					SetCursor(0, new GaugeCursorStyle(0.25f, Color.FromRgba(220, 200, 30), new GaugeCursorShapeStyle()));
					SetCursor(1, new GaugeCursorStyle(0.15f, Color.FromRgba(225, 225, 225), new GaugeCursorShapeStyle()));
					SetCursor(2, new GaugeCursorStyle(0.15f, Color.FromRgba(255, 130, 130), new GaugeCursorShapeStyle()));
					
					_frame.SetDarkBlueBackground();
					break;

				case ClockGaugeBuiltInStyle.NeonCobalt:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(67, 142, 225));
					break;

				case ClockGaugeBuiltInStyle.NeonGold:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(220, 200, 30));
					break;

				case ClockGaugeBuiltInStyle.NeonMagenta:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(200, 50, 220));
					break;

				case ClockGaugeBuiltInStyle.NeonRed:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(225, 20, 25));
					break;

			}
		}

		/// <summary>
		/// Hands 0 and 2 take the primary colour; the middle hand stays neutral grey.
		/// </summary>
		void SetNeonStyle(Color primaryColor)
		{
			SetCursor(0, new GaugeCursorStyle(0.25f, primaryColor, new GaugeCursorShapeStyle()));
			SetCursor(1, new GaugeCursorStyle(0.15f, Color.FromRgba(180, 180, 180), new GaugeCursorShapeStyle()));
			SetCursor(2, new GaugeCursorStyle(0.15f, primaryColor, new GaugeCursorShapeStyle()));

			_frame.SetToNeon(primaryColor);
		}

		/// <summary>
		/// Writes the gauge's style properties to an XML stream.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="cultureInfo"></param>
		public override void ToXml(XmlWriter writer, System.Globalization.CultureInfo cultureInfo)
		{
			// Version is written first so a reader can check the format before the rest.
			writer.WriteComment("Version should always be listed first because the file format might change");
			writer.WriteElementString("Version", FileVersion);

			writer.WriteStartElement("Frame");
			_frame.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			writer.WriteStartElement("Cursors");
			foreach (GaugeCursor cursor in _cursors)
				cursor.ToXml(writer, cultureInfo);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the gauge's style properties from an XML node.
		/// </summary>
		/// <param name="xmlNode"></param>
		/// <param name="cultureInfo"></param>
		public override void FromXml(XmlNode xmlNode, System.Globalization.CultureInfo cultureInfo)
		{
			// The initial children value is replaced before use.
			XmlNodeList children = xmlNode.ChildNodes;

			XmlNode node = xmlNode.SelectSingleNode("Frame");
			if (node != null)
				_frame.FromXml(node, cultureInfo);

			node = xmlNode.SelectSingleNode("Cursors");
			if (node != null)
			{
				// Saved hands replace the existing list rather than merging with it; an empty
				// Cursors element leaves no hands.
				_cursors.Clear();
				children = node.ChildNodes;
				// Walking by NextSibling visits every child node, so each child of Cursors becomes
				// a hand.
				node = children.Item(0);
				while (node != null)
				{
					GaugeCursor cursor = new GaugeCursor();
					cursor.FromXml(node, cultureInfo);
					_cursors.Add(cursor);
					node = node.NextSibling;
				}
			}
		}
    
    	#endregion

		#region Constants

		/// <summary>
		/// Default file name extension for files containing serialized gauge styles of this class.
		/// </summary>
		public static readonly string FileExtension = ".dsclockstyle";

		#endregion
	}
}
