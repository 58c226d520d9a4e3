namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// The kind of face a configuration is drawn on.
    /// </summary>
    public enum GaugeType
    {
        Radial,
        RadialCompact,
        Horizontal,
        Vertical,
        LINE,
        DOT,
        CHART,
    }

    /// <summary>
    /// How a gauge formats its numbers.
    /// </summary>
    public enum NumberFormat
    {
        Default,
    }

    /// <summary>
    /// The size and colour of a gauge's value text, saved as a Font element.
    /// </summary>
    public sealed class GaugeFontConfiguration
    {
        public double MidFontSize { get; set; } = 48.0;

        public Microsoft.Maui.Graphics.Color TextColor { get; set; } = Microsoft.Maui.Graphics.Colors.White;

        public GaugeFontConfiguration Clone() => new() { MidFontSize = MidFontSize, TextColor = TextColor };

        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("Font");
            writer.WriteAttributeString("MidFontSize", MidFontSize.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("TextColor", TextColor.ToArgbHex(true));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the first Font child of the node; attributes that are missing keep their value.
        /// </summary>
        public void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            var node = xmlNode.SelectSingleNode("Font");
            if (node?.Attributes?["MidFontSize"]?.Value is { } size)
            {
                MidFontSize = double.Parse(size, CultureInfo.InvariantCulture);
            }

            if (node?.Attributes?["TextColor"]?.Value is { } color)
            {
                TextColor = Microsoft.Maui.Graphics.Color.FromArgb(color);
            }
        }
    }
}
