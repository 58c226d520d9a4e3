namespace WelmeBex.Dashboards.Gauges;

using Microsoft.Maui.Graphics;
using WelmeBex.Core;
using WelmeBex.Core.Graphics;
using System.Xml;
using WelmeBex.Resources.Dashboards;
using WelmeBex.Core.Diagnostics;

/// <summary>
/// An abstract class for all gauge styles.
/// </summary>
public abstract class GaugeStyle
{
    /// <summary>
    /// The hands of the gauge, in drawing order; the styles that have hands save them as Cursors.
    /// </summary>
    protected readonly List<GaugeCursor> _cursors = [];

    public IReadOnlyList<GaugeCursor> Cursors => _cursors;

    /// <summary>
    /// The tint of the gauge's panel; null for the default steel grey.
    /// </summary>
    public OcColor? PanelColor { get; set; }

    /// <summary>
    /// The colours of a round gauge's rim and face.
    /// </summary>
    public virtual WelmeBex.Core.Graphics.Color RimColor => WelmeBex.Core.Graphics.Color.Black;

    public virtual WelmeBex.Core.Graphics.Color FaceColor => WelmeBex.Core.Graphics.Color.Black;

    /// <summary>
    /// True when the node was written by a style of the named type (its FileType attribute).
    /// </summary>
    protected static bool FileVersionCheck(XmlNode xmlNode, string typeName) =>
        string.Equals(xmlNode?.Attributes?["FileType"]?.Value, typeName, StringComparison.Ordinal);

    /// <summary>
    /// Sets the style of hand number index, adding hands up to it as needed.
    /// </summary>
    protected void SetCursor(int index, GaugeCursorStyle style)
    {
        while (_cursors.Count <= index)
        {
            _cursors.Add(new GaugeCursor());
        }

        _cursors[index].Style = style;
    }

    protected void AddCursor(GaugeCursorStyle style) => _cursors.Add(new GaugeCursor(style));

    /// <summary>
    /// Gets the current file version.
    /// </summary>
    protected abstract string FileVersion
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// Writes the style to the specified XML writer.
    /// </summary>
    /// <param name="writer">The XML writer to use</param>
    /// <param name="cultureInfo">The culture info to use</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public abstract void ToXml(XmlWriter writer, CultureInfo cultureInfo);

    /// <summary>
    /// Reads the style from the specified XML node.
    /// </summary>
    /// <param name="xmlNode">The XML node to load the style from</param>
    /// <param name="cultureInfo">The culture info to use</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public abstract void FromXml(XmlNode xmlNode, CultureInfo cultureInfo);

    /// <summary>
    /// Creates and returns a new gauge style of the same type
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual GaugeStyle CreateNew() => (GaugeStyle)Activator.CreateInstance(GetType());

    /// <summary>
    /// Saves this style to a file with the provided name.
    /// </summary>
    /// <param name="fileName">The fully qualified path to the file name.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Save(string fileName)
    {
        // FileMode.Create truncates an existing file of the same name, so saving a template under
        // a name already in use replaces it.
        using var stream = File.Open(fileName, FileMode.Create);
        Save(stream);
    }

    /// <summary>
    /// Loads this style from the template file with the provided name.
    /// </summary>
    /// <param name="fileName">The fully qualified path to the file name.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Load(string fileName)
    {
        using var stream = File.OpenRead(fileName);
        Load(stream);
    }

    /// <summary>
    /// Saves this style to the provided stream.
    /// </summary>
    /// <param name="stream">The stream to save to.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Save(Stream stream)
    {
        // Numbers and colors are written with the current culture, so a file saved under one
        // culture is read back correctly only when Load runs under a culture that formats numbers
        // the same way.
        var cultureInfo = CultureInfo.CurrentCulture;
        // Passing true makes the encoding emit a UTF-8 byte order mark at the start of the file.
        var builder = new UTF8Encoding(true);
        var xmlWriterSettings = new XmlWriterSettings { Encoding = builder, Indent = true, OmitXmlDeclaration = false };
        using var xmlWriter = XmlWriter.Create(stream, xmlWriterSettings);
        xmlWriter.WriteStartDocument();

        xmlWriter.WriteComment("Gauge Template File");
        xmlWriter.WriteComment(Str.GeneratedNormallyFileWarning);

        // Load looks the style up with the XPath "/" plus this root key, so the element name
        // written here must stay the same as the one Load searches for.
        xmlWriter.WriteStartElement(XmlKeys.Root);
        xmlWriter.WriteNonNullableAttributeString(XmlKeys.FileVersion, FileVersion);
        xmlWriter.WriteNonNullableAttributeString(XmlKeys.PackageVersion, PackageInfo.Version.Canonical);
        xmlWriter.WriteNonNullableAttributeString(XmlKeys.Version, PackageInfo.Version.Canonical);
        xmlWriter.WriteNonNullableAttributeString(XmlKeys.Build, PackageInfo.Build.Canonical);
        // The full type name of the concrete style is stored so a reader can tell which GaugeStyle
        // subclass the file holds.
        xmlWriter.WriteNonNullableAttributeString(XmlKeys.GaugeTemplateType, GetType().FullName);

        //Write the style out
        ToXml(xmlWriter, cultureInfo);

        xmlWriter.WriteEndElement();

        xmlWriter.WriteEndDocument();
        xmlWriter.Flush();
        xmlWriter.Close();
    }

    /// <summary>
    /// Loads the style with the contents of the specified stream.
    /// </summary>
    /// <param name="stream">The stream to load the style from.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Load(Stream stream)
    {
        var cultureInfo = CultureInfo.CurrentCulture;

        try
        {
            var doc = new XmlDocument();
            doc.Load(stream);

            // A document whose root element has a different name gives no match, and the style is
            // then left unchanged without any error.
            var rootNodes = doc.GetNodesForXPath("/" + XmlKeys.Root);
            if (rootNodes is not null && rootNodes.Count > 0)
            {
                // Only the first matching root is used; a well-formed XML document has a single
                // root element in any case.
                var node = rootNodes.Item(0);
                if (node is not null)
                {
                    FromXml(node, cultureInfo);
                }
            }
        }
        catch (Exception exception)
        {
            // Any failure, including malformed XML or an exception thrown by FromXml, is logged
            // and not rethrown, so a half-applied style can remain and the caller is not told that
            // loading failed.
            Log.Default.Message.Exception("Failed to load gauge template", exception);
        }
    }
}
