using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;
using WelmeBex.Utilities;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for a gauge view displaying a digital numerical value.
	/// </summary>
	public class GaugeDigitalStyle : GaugeStyle
	{
		#region Fields

		/// <summary>
		/// Created at declaration so SetStyle can configure it from the constructor.
		/// </summary>
		GaugeDigitalFrameStyle _frame = new GaugeDigitalFrameStyle();
		/// <summary>
		/// Not assigned here; ToXml and FromXml use it directly, so it must be set before either is
		/// called.
		/// </summary>
		GaugeWarningStyle _warning = new GaugeWarningStyle();

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new GaugeDigitalStyle with default values.
		/// </summary>
		public GaugeDigitalStyle()
		{
			SetDefaultStyle();
		}

		/// <summary>
		/// Initializes a new GaugeDigitalStyle with one of the built-in styles.
		/// </summary>
		/// <param name="style">Built-in style to use.</param>
		public GaugeDigitalStyle(DigitalGaugeBuiltInStyle style)
		{
			SetStyle(style);
		}

		#endregion

        #region Informational

        /// <summary>
        /// Version number for a file containing a serialized GaugeDigitalStyle, as of the last modifications therewithin.
        /// </summary>
        protected override string FileVersion { get { return "4.29.0"; } }

		/// <summary>
		/// Gets or sets the appearance of the gauge's frame and display area.
		/// </summary>
		public GaugeDigitalFrameStyle Frame { get => _frame; set => _frame = value; }

		/// <summary>
		/// Gets or sets the appearance of the gauge when its value has gone out of normal operating range.
		/// </summary>
		public GaugeWarningStyle Warning { get => _warning; set => _warning = value; }

		public const int DIGITAL_STYLE_HIDE_TITLE = 1;

		public const int DIGITAL_STYLE_HIDE_FOOTER = 2;

		/// <summary>
		/// The parts of the gauge that are hidden, as DIGITAL_STYLE_HIDE_ flags.
		/// </summary>
		public int HiddenParts { get; set; }

		public static int operator &(GaugeDigitalStyle style, int flags) => style.HiddenParts & flags;

		#endregion

		#region Operations

		/// <summary>
		/// Applies a default styling to this object.
		/// </summary>
		protected virtual void SetDefaultStyle()
		{
			SetStyle(DigitalGaugeBuiltInStyle.Classic);
		}

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			// No Version element is written for this style.
			writer.WriteStartElement("Frame");
			_frame.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			writer.WriteStartElement("Warning");
			_warning.ToXml(writer, cultureInfo);
			writer.WriteEndElement();

			writer.WriteStartElement("Cursors");
			foreach (GaugeCursor cursor in _cursors)
				cursor.ToXml(writer, cultureInfo);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			XmlNodeList children;
			XmlNode node = xmlNode.SelectSingleNode("Frame");

			if (node != null)
				_frame.FromXml(node, cultureInfo);

			node = xmlNode.SelectSingleNode("Warning");

			if (node != null)
				_warning.FromXml(node, cultureInfo);

			// Loaded hands replace all current hands; an empty element leaves none.
			node = xmlNode.SelectSingleNode("Cursors");
			if (node != null)
			{
				_cursors.Clear();
				children = node.ChildNodes;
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

		/// <summary>
		/// Unlisted enum values leave the style unchanged.
		/// </summary>
		void SetStyle(DigitalGaugeBuiltInStyle style)
		{
			switch (style)
			{
				case DigitalGaugeBuiltInStyle.Classic:
					_frame.FrameThickness = 0.0f;
					_frame.SetToFrameless();
					break;

				case DigitalGaugeBuiltInStyle.Dark:
					_frame.FrameThickness = 0.08f;
					_frame.SetToDark();
					break;

				case DigitalGaugeBuiltInStyle.DarkBlue:
					_frame.FrameThickness = 0.00f;
					_frame.SetToDarkBlue();
					break;

				case DigitalGaugeBuiltInStyle.DarkRed:
					_frame.FrameThickness = 0.00f;
					_frame.SetToDarkRed();
					break;

				// Neon uses the same colour as NeonRed.
				case DigitalGaugeBuiltInStyle.Neon:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(225, 20, 25));
					break;

				case DigitalGaugeBuiltInStyle.NeonCobalt:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(67, 142, 225));
					break;

				case DigitalGaugeBuiltInStyle.NeonGold:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(220, 200, 30));
					break;

				case DigitalGaugeBuiltInStyle.NeonMagenta:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(200, 50, 220));
					break;

				case DigitalGaugeBuiltInStyle.NeonRed:
					_frame.FrameThickness = 0.00f;
					SetNeonStyle(Color.FromRgba(225, 20, 25));
					break;
			}
		}

		/// <summary>
		/// The first hand is neutral grey and the second takes the primary colour.
		/// </summary>
		void SetNeonStyle(Color primaryColor)
		{
			SetCursor(0, new GaugeCursorStyle(0.20f, Color.FromRgba(180, 180, 180), new GaugeCursorShapeStyle()));
			SetCursor(1, new GaugeCursorStyle(0.20f, primaryColor, new GaugeCursorShapeStyle()));

			_frame.SetToNeon(primaryColor);
		}

		#endregion

		#region Constants

		/// <summary>
		/// Default file name extension for files containing serialized gauge styles of this class.
		/// </summary>
		public static readonly string FileExtension = ".dsdigitalstyle";

		#endregion
	}
}
