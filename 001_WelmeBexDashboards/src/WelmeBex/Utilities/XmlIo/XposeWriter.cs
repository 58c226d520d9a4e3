namespace WelmeBex.Utilities.XmlIo
{
    /// <summary>
    /// Writes style elements with their values as invariant-culture attributes.
    /// </summary>
    public static class XposeWriter
    {
        public static void WriteStartElement(XmlWriter writer, string name) => writer.WriteStartElement(name);

        public static void WriteEndElement(XmlWriter writer) => writer.WriteEndElement();

        public static void WriteAttribute<T>(XmlWriter writer, string name, T value) =>
            writer.WriteAttributeString(name, Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Reads the attributes XposeWriter writes.
    /// </summary>
    public static class XposeReader
    {
        /// <summary>
        /// The attribute as a number; 0 where it is missing.
        /// </summary>
        public static double AttributeValue(this XmlNode node, string name, double defaultValue = 0.0) =>
            node.Attributes?[name]?.Value is { } text ? double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture) : defaultValue;

        public static bool AttributeValueAsBool(this XmlNode node, string name, bool defaultValue = false) =>
            node.Attributes?[name]?.Value is { } text ? bool.Parse(text) : defaultValue;

        public static T AttributeValueAsEnum<T>(this XmlNode node, string name, T defaultValue) where T : struct, Enum =>
            Enum.TryParse(node.Attributes?[name]?.Value, out T value) ? value : defaultValue;
    }
}
