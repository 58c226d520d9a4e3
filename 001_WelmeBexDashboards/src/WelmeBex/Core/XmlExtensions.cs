using WelmeBex.Core.Graphics;

namespace WelmeBex.Core
{
    /// <summary>
    /// Element and attribute names of gauge template files.
    /// </summary>
    public static class XmlKeys
    {
        public const string Root = "GaugeTemplate";
        public const string FileVersion = "FileVersion";
        public const string PackageVersion = "PackageVersion";
        public const string Version = "Version";
        public const string Build = "Build";
        public const string GaugeTemplateType = "GaugeTemplateType";
        public const string GaugeWarning = "GaugeWarning";
        public const string ThresholdValue = "ThresholdValue";
        public const string ThresholdComparison = "ThresholdComparison";
        public const string ThresholdValue2 = "ThresholdValue2";
        public const string ThresholdComparison2 = "ThresholdComparison2";
        public const string WarningName = "Name";
        public const string Color = "Color";
    }

    /// <summary>
    /// Reading and writing the values of gauge files.
    /// </summary>
    public static class XmlExtensions
    {
        /// <summary>
        /// Writes the attribute; a null value is written as an empty one.
        /// </summary>
        public static void WriteNonNullableAttributeString(this XmlWriter writer, string name, string value) =>
            writer.WriteAttributeString(name, value ?? string.Empty);

        /// <summary>
        /// Writes a number in invariant form, so it reads back under any culture.
        /// </summary>
        public static void WriteNumAttributeString(this XmlWriter writer, string name, double value) =>
            writer.WriteAttributeString(name, value.ToString("R", CultureInfo.InvariantCulture));

        /// <summary>
        /// Writes a colour as #AARRGGBB with the given opacity (0 to 1) applied.
        /// </summary>
        public static void WriteColor(this XmlWriter writer, string name, float alpha, Microsoft.Maui.Graphics.Color color, CultureInfo cultureInfo) =>
            writer.WriteAttributeString(name, WelmeBex.Core.Graphics.Color.FromMaui(color.WithAlpha(color.Alpha * alpha)).Hex);

        public static XmlNodeList GetNodesForXPath(this XmlNode node, string xpath) => node.SelectNodes(xpath);

        public static string AttributeText(this XmlNode node, string name) => node.Attributes?[name]?.Value;
    }

    /// <summary>
    /// Reads colours from dashboard files.
    /// </summary>
    public static class XMLHelper
    {
        /// <summary>
        /// The colour in the reader's current element's attribute, black where it has none.
        /// </summary>
        public static WelmeBex.Core.Graphics.Color ReadColor(XmlReader reader, CultureInfo cultureInfo, string attributeName) =>
            reader.GetAttribute(attributeName) is { } text ? ColorManager.Instance.GetColor(text) : WelmeBex.Core.Graphics.Color.Black;
    }
}
