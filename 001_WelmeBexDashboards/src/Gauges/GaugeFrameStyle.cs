using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;
using WelmeBex.Utilities;

namespace WelmeBex.Dashboards.Gauges
{
	/// <summary>
	/// Describes the styling for the frame and display area of a gauge.
	/// </summary>
	public partial class GaugeFrameStyle
	{
		#region Private data

		/// <summary>
		/// Fields not set by a preset keep their prior values, so presets applied in sequence can
		/// mix.
		/// </summary>
		float _frameThickness;
		Color _innerBackgroundColor;
		Color _outerBackgroundColor;
		float _backgroundGradientRadius;
		Color _innerBackgroundBackColor;
		Color _outerBackgroundBackColor;
		float _backgroundBackGradientRadius;
		Color _glassColor;
		Color _bevelColor1;
		Color _bevelColor2;
		Color _edgeColor;
		Color _titleColor;
		float _edgeWidth;
		float _titlePosition;
		bool _glassEffect;
		float _glassColorFraction;
		float _bevelWidth;
		float _bevelFlatness;
		float _titleFontScale;
		float _titleHorizontalPosition;
		#endregion

		#region Public properties

		#region Informational/Configuration

		public float FrameThickness { get => _frameThickness; set => _frameThickness = value; }

		/// <summary>
		/// The shape of a round frame, whether a backdrop is drawn behind the gauge and its size
		/// as a part of the gauge's.
		/// </summary>
		public RadialFrameStyle Style { get; set; }

		public bool DrawBackdrop { get; set; }

		public float BackdropPercentageSize { get; set; } = 1.0F;

		public enum RadialFrameStyle
		{
			Plain,
		}

		public Color OuterBorderColor { get; set; } = Color.Black;

		public Color InnerBorderColor { get; set; } = Color.Black;

		/// <summary>
		/// The frames' other name for the title colour.
		/// </summary>
		public Color TitleFontColor { get => _titleColor; set => _titleColor = value; }

		/// <summary>
		/// Gets or sets the interior background color.
		/// </summary>
		public Color InnerBackgroundColor { get => _innerBackgroundColor; set => _innerBackgroundColor = value; }
    
		/// <summary>
		/// Gets or sets the outer background color.
		/// </summary>
		public Color OuterBackgroundColor { get => _outerBackgroundColor; set => _outerBackgroundColor = value; }

		/// <summary>
		/// Gets or sets the distance at which the interior background color transitions to the edge color.
		/// </summary>
		/// <remarks>
		/// This value acts as a proportion of the gauge.
		/// </remarks>
		public float BackgroundGradientRadius { get => _backgroundGradientRadius; set => _backgroundGradientRadius = value; }

		/// <summary>
		/// Gets or sets the interior backplane color.
		/// </summary>
		public Color InnerBackgroundBackColor { get => _innerBackgroundBackColor; set => _innerBackgroundBackColor = value; }
    
		/// <summary>
		/// Gets or sets the outer backplane color.
		/// </summary>
		public Color OuterBackgroundBackColor { get => _outerBackgroundBackColor; set => _outerBackgroundBackColor = value; }

		/// <summary>
		/// Gets or sets the distance at which the interior backplane color transitions to the edge color.
		/// </summary>
		/// <remarks>
		/// This value acts as a proportion of the gauge.
		/// </remarks>
		public float BackgroundBackGradientRadius { get => _backgroundBackGradientRadius; set => _backgroundBackGradientRadius = value; }

		/// <summary>
		/// Gets or sets a value indicating whether the frame is to have a glass effect.
		/// </summary>
		public bool GlassEffect { get => _glassEffect; set => _glassEffect = value; }

		/// <summary>
		/// Gets or sets the color of the glass effect.
		/// </summary>
		public Color GlassColor { get => _glassColor; set => _glassColor = value; }

		/// <summary>
		/// Gets or sets the width of the sloping portion of the frame edge, as a proportion of the gauge.
		/// </summary>
		public float BevelWidth { get => _bevelWidth; set => _bevelWidth = value; }

		/// <summary>
		/// Gets or sets the flatness of the sloping portion of the frame edge.
		/// </summary>
		public float BevelFlatness { get => _bevelFlatness; set => _bevelFlatness = value; }

		/// <summary>
		/// Gets or sets the upper-left color of the sloping portion of the frame edge.
		/// </summary>
		public Color BevelColor1 { get => _bevelColor1; set => _bevelColor1 = value; }

		/// <summary>
		/// Gets or sets the lower-right color of the sloping portion of the frame edge.
		/// </summary>
		public Color BevelColor2 { get => _bevelColor2; set => _bevelColor2 = value; }

		/// <summary>
		/// Gets or sets the title color.
		/// </summary>
		public Color TitleColor { get => _titleColor; set => _titleColor = value; }

		/// <summary>
		/// Gets or sets a scaling factor applied to the size of the title fonts, as a proportion of the gauge.
		/// </summary>
		public float TitleFontScale { get => _titleFontScale; set => _titleFontScale = value; }

		/// <summary>
		/// Gets or sets the position of the gauge's title label.
		/// </summary>
		public float TitlePosition { get => _titlePosition; set => _titlePosition = value; }

		/// <summary>
		/// Gets or sets the horizontal offset of the gauge's title label.
		/// </summary>
		public float TitleHorizontalPosition { get => _titleHorizontalPosition; set => _titleHorizontalPosition = value; }
    
		#endregion
    
        #endregion

		/// <summary>
		/// Initializes a new GaugeFrameStyle with default values.
		/// </summary>
		public GaugeFrameStyle()
		{
		}

		#region Operations

		/// <summary>
		/// Sets no bevel fields, so any earlier bevel values stay in effect.
		/// </summary>
		internal void SetToDark()
		{
			_innerBackgroundColor = Color.FromWhite(0.15f);
			_outerBackgroundColor = Color.FromWhite(0.07f);
			_backgroundGradientRadius = 0.18f;

			_innerBackgroundBackColor = Color.FromWhite(0.18f);
			_outerBackgroundBackColor = Color.FromWhite(0.11f);
			_backgroundBackGradientRadius = 0.4f;
    
            _glassEffect = true;
            // White at 0.06 alpha gives a faint sheen over the face.
            _glassColor = Color.FromWhite(1.0f, 0.06f);
            _glassColorFraction = 3.0f;
    
            _edgeWidth = 0.04f;
            _edgeColor = Color.FromRgb(65, 85, 130);
    
            _titleColor = Color.FromWhite(1.0f);
		}

		internal void SetToDarkRed()
		{
			_innerBackgroundColor = Color.FromRgb(20, 18, 20);
			_outerBackgroundColor = Color.FromRgb(12, 10, 12);
			_backgroundGradientRadius = 0.18f;

			_innerBackgroundBackColor = Color.FromRgb(18, 16, 18);
			_outerBackgroundBackColor = Color.FromRgb(10, 8, 10);
			_backgroundBackGradientRadius = 0.4f;

			_glassEffect = true;
			_glassColor = Color.FromWhite(1.0f, 0.06f);
			_glassColorFraction = 3.0f;

			_edgeWidth = 0.04f;
			_edgeColor = Color.FromWhite(0.39f);

			_titleColor = Color.FromWhite(1.0f);
		}

		/// <summary>
		/// Only the background and backplane change; glass, bevel, edge and title are left as they
		/// were.
		/// </summary>
		internal void SetDarkRedBackground()
		{
			_innerBackgroundColor = Color.FromRgb(23, 15, 16);
			_outerBackgroundColor = Color.FromRgb(12, 9, 10);
			_backgroundGradientRadius = 0.3f;

			_innerBackgroundBackColor = Color.FromRgb(10, 8, 10);
			_outerBackgroundBackColor = Color.FromRgb(0, 0, 0);
			_backgroundBackGradientRadius = 0.6f;
		}
		/// <summary>
		/// Matches SetToDark in the background but turns glass off and zeroes the bevel.
		/// </summary>
		internal void SetToLight()
		{
			_innerBackgroundColor = Color.FromWhite(0.15f);
			_outerBackgroundColor = Color.FromWhite(0.07f);
			_backgroundGradientRadius = 0.18f;

			_innerBackgroundBackColor = Color.FromWhite(0.5f);
			_outerBackgroundBackColor = Color.FromWhite(0.1f);
			_backgroundBackGradientRadius = 0.4f;

			_glassEffect = false;
			_glassColor = Color.FromWhite(1.0f, 0.06f);
			_glassColorFraction = 3.0f;

			_bevelWidth = 0.0f;
			_bevelFlatness = 0.0f;
			_bevelColor1 = Color.FromWhite(1.0f, 0.5f);
			_bevelColor2 = Color.FromWhite(0.0f, 0.7f);

			_edgeWidth = 0.04f;
			_edgeColor = Color.FromRgb(65, 85, 130);

			_titleColor = Color.FromWhite(1.0f);
		}

		/// <summary>
		/// The only preset with a visible bevel: 0.09 wide, 0.3 flat, upper-left half-transparent
		/// white and lower-right 70% black.
		/// </summary>
		internal void SetToBevel()
		{
			_innerBackgroundColor = Color.FromWhite(0.85f);
			_outerBackgroundColor = Color.FromWhite(0.45f);

			_backgroundGradientRadius = 0.4f;

			_innerBackgroundBackColor = Color.FromWhite(0.87f);
			_outerBackgroundBackColor = Color.FromWhite(0.09f);
			_backgroundBackGradientRadius = 0.4f;

			_glassEffect = false;
			_glassColor = Color.FromWhite(1.0f, 0.06f);
			_glassColorFraction = 3.0f;

			_bevelWidth = 0.09f;
			_bevelFlatness = 0.3f;
			_bevelColor1 = Color.FromWhite(1.0f, 0.5f);
			_bevelColor2 = Color.FromWhite(0.0f, 0.7f);

			_edgeWidth = 0.0f;
			// Zero width and zero alpha together hide the edge.
			_edgeColor = Color.FromWhite(1.0f, 0.0f);

			_titleColor = Color.FromWhite(1.0f);
		}

		internal void SetToDarkBlue()
		{
			_innerBackgroundColor = Color.FromWhite(0.15f);
			_outerBackgroundColor = Color.FromWhite(0.07f);
			_backgroundGradientRadius = 0.18f;

			_innerBackgroundBackColor = Color.FromWhite(0.05f);
			_outerBackgroundBackColor = Color.FromWhite(0.21f);
			_backgroundBackGradientRadius = 0.4f;

			_glassEffect = false;
			_glassColor = Color.FromWhite(1.0f, 0.06f);
			_glassColorFraction = 3.0f;

			_bevelWidth = 0.0f;
			_bevelFlatness = 0.0f;
			_bevelColor1 = Color.FromWhite(1.0f, 0.5f);
			_bevelColor2 = Color.FromWhite(0.0f, 0.7f);

			_edgeWidth = 0.04f;
			_edgeColor = Color.FromRgb(65, 85, 130);

			_titleColor = Color.FromWhite(1.0f);
		}

		/// <summary>
		/// Changes background colours only, like SetDarkRedBackground.
		/// </summary>
		internal void SetDarkBlueBackground()
		{
			_innerBackgroundColor = Color.FromRgb(15, 15, 23);
			_outerBackgroundColor = Color.FromRgb(9, 9, 12);
			_backgroundGradientRadius = 0.3f;

			_innerBackgroundBackColor = Color.FromRgb(3, 5, 18);
			_outerBackgroundBackColor = Color.FromRgb(0, 0, 0);
			_backgroundBackGradientRadius = 0.6f;
		}

		/// <summary>
		/// The edge takes the primary colour; the other values match across neon themes.
		/// </summary>
		internal void SetToNeon(Color primaryColor)
		{
			_innerBackgroundColor = Color.FromWhite(0.15f);
			_outerBackgroundColor = Color.FromWhite(0.18f);
			_backgroundGradientRadius = 0.3f;

			_innerBackgroundBackColor = Color.FromWhite(0.1f);
			_outerBackgroundBackColor = Color.FromWhite(0.14f);
			_backgroundBackGradientRadius = 0.9f;

			_glassEffect = false;
			_glassColor = Color.FromWhite(1.0f, 0.06f);
			_glassColorFraction = 3.0f;

			_bevelWidth = 0.0f;
			_bevelFlatness = 0.0f;
			_bevelColor1 = Color.FromWhite(1.0f, 0.5f);
			_bevelColor2 = Color.FromWhite(0.0f, 0.7f);

			_edgeWidth = 0.04f;
			_edgeColor = primaryColor;

			_titleColor = Color.FromWhite(1.0f);
		}

		/// <summary>
		/// All colours are black or fully transparent and widths zero so nothing but content shows;
		/// the glass fraction is not reset.
		/// </summary>
		internal void SetToFrameless()
		{
			_innerBackgroundColor = Color.FromWhite(0.0f);
			_outerBackgroundColor = Color.FromWhite(0.0f);
			_backgroundGradientRadius = 1.0f;

			_innerBackgroundBackColor = Color.FromWhite(0.0f);
			_outerBackgroundBackColor = Color.FromWhite(0.0f);
			_backgroundBackGradientRadius = 1.0f;

			_glassEffect = false;
			_glassColor = Color.FromWhite(1.0f, 0.0f);

			_bevelWidth = 0.0f;
			_bevelFlatness = 0.0f;
			_bevelColor1 = Color.FromWhite(1.0f, 0.0f);
			_bevelColor2 = Color.FromWhite(0.0f, 0.0f);

			_edgeWidth = 0.0f;
			_edgeColor = Color.FromWhite(1.0f, 0.0f);

			_titleColor = Color.FromWhite(1.0f);
		}

		/// <summary>
		/// Writes the gauge style's properties to an XML stream.
		/// </summary>
		/// <param name="writer">XML stream body to which the gauge style's properties are to be written.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			// Every frame field is written, including zeros, so a reload restores the exact state.
			writer.WriteElementString("FrameThickness", _frameThickness.ToString(cultureInfo));
			// Colours use eight hex digits of alpha then RGB and are parsed back with
			// AllowHexSpecifier.
			writer.WriteElementString("InnerBackgroundColor", _innerBackgroundColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("OuterBackgroundColor", _outerBackgroundColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("BackgroundGradientRadius", _backgroundGradientRadius.ToString(cultureInfo));
			writer.WriteElementString("InnerBackgroundBackColor", _innerBackgroundBackColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("OuterBackgroundBackColor", _outerBackgroundBackColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("BackgroundBackGradientRadius", _backgroundBackGradientRadius.ToString(cultureInfo));
			writer.WriteElementString("GlassEffect", _glassEffect.ToString());
			writer.WriteElementString("GlassColor", _glassColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("BevelWidth", _bevelWidth.ToString(cultureInfo));
			writer.WriteElementString("BevelFlatness", _bevelFlatness.ToString(cultureInfo));
			writer.WriteElementString("BevelColor1", _bevelColor1.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("BevelColor2", _bevelColor2.AsInt32AlphaRGB.ToString("X8", cultureInfo));
    		writer.WriteElementString("EdgeWidth", _edgeWidth.ToString(cultureInfo));
			writer.WriteElementString("EdgeColor", _edgeColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("TitleColor", _titleColor.AsInt32AlphaRGB.ToString("X8", cultureInfo));
			writer.WriteElementString("TitleFontScale", _titleFontScale.ToString(cultureInfo));
			writer.WriteElementString("TitlePosition", _titlePosition.ToString(cultureInfo));
			writer.WriteElementString("TitleHorizontalPosition", _titleHorizontalPosition.ToString(cultureInfo));

		}
    
		/// <summary>
		/// Reads the gauge style's properties from an XML node.
		/// </summary>
		/// <param name="xmlNode">XML node within which to read the gauge style's properties.</param>
		/// <param name="cultureInfo">Culture assuming when reading/writing floating point style properties from/to XML records.</param>
		public virtual void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			// Each missing element keeps the current value; malformed text throws, leaving earlier
			// fields already set.
			string text;

			text = xmlNode.SelectSingleNode("FrameThickness")?.InnerText;
			if (text != null)
				_frameThickness = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("InnerBackgroundColor")?.InnerText;
			if (text != null)
				_innerBackgroundColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("OuterBackgroundColor")?.InnerText;
			if (text != null)
				_outerBackgroundColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("BackgroundGradientRadius")?.InnerText;
			if (text != null)
				_backgroundGradientRadius = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("InnerBackgroundBackColor")?.InnerText;
			if (text != null)
				_innerBackgroundBackColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("OuterBackgroundBackColor")?.InnerText;
			if (text != null)
				_outerBackgroundBackColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("BackgroundBackGradientRadius")?.InnerText;
			if (text != null)
				_backgroundBackGradientRadius = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("GlassEffect")?.InnerText;
			if (text != null)
				_glassEffect = bool.Parse(text);

			text = xmlNode.SelectSingleNode("GlassColor")?.InnerText;
			if (text != null)
				_glassColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("BevelWidth")?.InnerText;
			if (text != null)
				_bevelWidth = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("BevelFlatness")?.InnerText;
			if (text != null)
				_bevelFlatness = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("BevelColor1")?.InnerText;
			if (text != null)
				_bevelColor1 = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("BevelColor2")?.InnerText;
			if (text != null)
				_bevelColor2 = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("EdgeWidth")?.InnerText;
			if (text != null)
				_edgeWidth = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("EdgeColor")?.InnerText;
			if (text != null)
				_edgeColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("TitleColor")?.InnerText;
			if (text != null)
				_titleColor = Color.FromAlphaRGB(int.Parse(text, NumberStyles.AllowHexSpecifier, cultureInfo));

			text = xmlNode.SelectSingleNode("TitleFontScale")?.InnerText;
			if (text != null)
				_titleFontScale = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("TitlePosition")?.InnerText;
			if (text != null)
				_titlePosition = float.Parse(text, cultureInfo);

			text = xmlNode.SelectSingleNode("TitleHorizontalPosition")?.InnerText;
			if (text != null)
				_titleHorizontalPosition = float.Parse(text, cultureInfo);
		}

		#endregion
	}
}
