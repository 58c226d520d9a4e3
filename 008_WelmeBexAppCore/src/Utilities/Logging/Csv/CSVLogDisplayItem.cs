using System.Globalization;

namespace WelmeBex.Utilities.Logging.Csv;

/// <summary>
/// A CSV log file as the log list shows it: its vehicle's folder, its columns and the number of
/// lines logged.
/// </summary>
public class CSVLogDisplayItem
{
    private readonly List<CsvFileLoggerItem> items;

    private CSVLogDisplayItem(string filePath, List<CsvFileLoggerItem> items, int samplesCount)
    {
        FilePath = filePath;
        this.items = items;
        SamplesCount = samplesCount;
    }

    public string FilePath { get; }

    public string FileName => Path.GetFileName(FilePath);

    public string FolderName => Path.GetFileName(Path.GetDirectoryName(FilePath));

    /// <summary>
    /// The PID columns, all but the time.
    /// </summary>
    public int NumberOfPIDItems => items.Count;

    public int NumberOfCalculatedItems => 0;

    public int SamplesCount { get; }

    /// <summary>
    /// Each PID column with its last logged value.
    /// </summary>
    public IReadOnlyList<CsvFileLoggerItem> GetCsvFileLoggerItems() => items;

    /// <summary>
    /// Reads the header and the last line of the file.
    /// </summary>
    public static async Task<CSVLogDisplayItem> ReadAsync(string filePath)
    {
        var lines = (await File.ReadAllLinesAsync(filePath).ConfigureAwait(false)).Where(line => line.Length > 0).ToArray();
        var header = lines.Length > 0 ? CsvLine.Split(lines[0]) : [];
        var last = lines.Length > 1 ? CsvLine.Split(lines[^1]) : [];

        var items = header.Skip(1).Select((name, index) => new CsvFileLoggerItem(name, index + 1 < last.Length ? last[index + 1] : string.Empty)).ToList();
        return new CSVLogDisplayItem(filePath, items, Math.Max(0, lines.Length - 1));
    }
}

/// <summary>
/// A column of a CSV log.
/// </summary>
public record CsvFileLoggerItem(string FriendlyName, string DisplayText);

/// <summary>
/// Fields of a CSV line: separated by commas, quoted when they hold a comma or a quote.
/// </summary>
internal static class CsvLine
{
    internal static string Join(IEnumerable<string> fields) => string.Join(",", fields.Select(field => field.IndexOfAny([',', '"']) >= 0 ? $"\"{field.Replace("\"", "\"\"")}\"" : field));

    internal static string[] Split(string line)
    {
        var fields = new List<string>();
        var field = new System.Text.StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                field.Append(line[++i]);
            else if (c == '"')
                quoted = !quoted;
            else if (c == ',' && !quoted)
            {
                fields.Add(field.ToString());
                field.Clear();
            }
            else
                field.Append(c);
        }
        fields.Add(field.ToString());
        return fields.ToArray();
    }

    internal static string Format(double value) => value.ToString(CultureInfo.InvariantCulture);
}
