namespace WelmeBex.Core.Graphics
{
    /// <summary>
    /// The shape of a gauge hand: its tail angle, shape colour, length and width as fractions of the
    /// gauge, its offset from the centre, whether it is hollow, and its corner rounding.
    /// </summary>
    public sealed class GaugeCursorShapeStyle
    {
        public GaugeCursorShapeStyle() : this(0.0F, Color.White, 1.0F, 0.05F, 0.0F, false, 0.0F) { }

        public GaugeCursorShapeStyle(float tailAngle, Color color, float length, float width, float offset, bool hollow, float rounding)
        {
            TailAngle = tailAngle;
            Color = color;
            Length = length;
            Width = width;
            Offset = offset;
            Hollow = hollow;
            Rounding = rounding;
        }

        public float TailAngle { get; set; }
        public Color Color { get; set; }
        public float Length { get; set; }
        public float Width { get; set; }
        public float Offset { get; set; }
        public bool Hollow { get; set; }
        public float Rounding { get; set; }
    }

    /// <summary>
    /// A gauge hand's look: its size as a fraction of the gauge, its colour and its shape.
    /// </summary>
    public sealed class GaugeCursorStyle
    {
        public GaugeCursorStyle() : this(0.2F, Color.White, new GaugeCursorShapeStyle()) { }

        public GaugeCursorStyle(float size, Color color, GaugeCursorShapeStyle shape)
        {
            Size = size;
            Color = color;
            Shape = shape;
        }

        public float Size { get; set; }
        public Color Color { get; set; }
        public GaugeCursorShapeStyle Shape { get; set; }
    }

    /// <summary>
    /// A hand of a gauge (a clock hand, a compass needle, a digital marker) and its style, saved as
    /// one Cursor element.
    /// </summary>
    public sealed class GaugeCursor
    {
        public GaugeCursor() : this(new GaugeCursorStyle()) { }

        public GaugeCursor(GaugeCursorStyle style) => Style = style;

        public GaugeCursorStyle Style { get; set; }

        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            var shape = Style.Shape;
            writer.WriteStartElement("Cursor");
            writer.WriteAttributeString("Size", Style.Size.ToString(cultureInfo));
            writer.WriteAttributeString("Color", Style.Color.Hex);
            writer.WriteAttributeString("TailAngle", shape.TailAngle.ToString(cultureInfo));
            writer.WriteAttributeString("ShapeColor", shape.Color.Hex);
            writer.WriteAttributeString("Length", shape.Length.ToString(cultureInfo));
            writer.WriteAttributeString("Width", shape.Width.ToString(cultureInfo));
            writer.WriteAttributeString("Offset", shape.Offset.ToString(cultureInfo));
            writer.WriteAttributeString("Hollow", shape.Hollow.ToString(cultureInfo));
            writer.WriteAttributeString("Rounding", shape.Rounding.ToString(cultureInfo));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Attributes that are missing keep their current value.
        /// </summary>
        public void FromXml(XmlNode node, CultureInfo cultureInfo)
        {
            string Text(string name) => node.Attributes?[name]?.Value;
            float Number(string name, float current) => Text(name) is { } text ? float.Parse(text, cultureInfo) : current;
            Color Colour(string name, Color current) => Text(name) is { } text ? ColorManager.Instance.GetColor(text) : current;

            var shape = Style.Shape;
            Style.Size = Number("Size", Style.Size);
            Style.Color = Colour("Color", Style.Color);
            shape.TailAngle = Number("TailAngle", shape.TailAngle);
            shape.Color = Colour("ShapeColor", shape.Color);
            shape.Length = Number("Length", shape.Length);
            shape.Width = Number("Width", shape.Width);
            shape.Offset = Number("Offset", shape.Offset);
            shape.Hollow = Text("Hollow") is { } hollow ? bool.Parse(hollow) : shape.Hollow;
            shape.Rounding = Number("Rounding", shape.Rounding);
        }
    }
}
