using System.Globalization;
using System.Xml;
using WelmeBex.AppCore.PIDs;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

/// <summary>
/// The rows chosen on PID Values, kept in the PID values configuration file by their items, as a
/// gauge keeps its item.
/// </summary>
public class PidValuesConfiguration
{
    public List<PIDValueRow> PIDValueRows { get; set; } = [];

    /// <summary>
    /// Writes the rows' items, in order.
    /// </summary>
    public void Save(string filePath)
    {
        using XmlWriter writer = XmlWriter.Create(filePath, new XmlWriterSettings { Indent = true });
        writer.WriteStartElement("PidValues");
        foreach (var row in PIDValueRows)
        {
            writer.WriteStartElement(nameof(LoggableItem));
            row.Item.ToXml(writer, CultureInfo.InvariantCulture);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// The items that Save wrote, each the selectors' own item of its PID (rows are matched to the
    /// selection by their item); none without a file, and an item of a PID the program doesn't know
    /// is left out.
    /// </summary>
    public static LoggableItem[] LoadItems(string filePath)
    {
        if (!File.Exists(filePath))
            return [];
        var document = new XmlDocument();
        document.Load(filePath);
        return [.. document.DocumentElement!.GetElementsByTagName(nameof(LoggableItem)).Cast<XmlElement>().Select(LoggableItem.FromXml).OfType<LoggableItem>()
                           .Select(item => LoggableItemSelectorProvider.ItemOf(item.PID))];
    }
}
