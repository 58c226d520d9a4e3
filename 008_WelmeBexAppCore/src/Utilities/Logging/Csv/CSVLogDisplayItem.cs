using System.Globalization;
using WelmeBex.Utilities.Results;

namespace WelmeBex.Utilities.Logging.Csv;

/// <summary>
/// A CSV log file as the log list shows it: its vehicle's folder, its columns and the number of
/// lines logged.
/// </summary>
public class CSVLogDisplayItem
{
    private readonly List<CsvFileLoggerItem> items;

    private CSVLogDisplayItem(string filePath, List<CsvFileLoggerItem> items, int samplesCount, string sessionDuration, Dictionary<string, IEnumerable<ValueUnitResult>> pidRows)
    {
        FilePath = filePath;
        this.items = items;
        SamplesCount = samplesCount;
        SessionDuration = sessionDuration;
        PidRows = pidRows;
    }

    public string FilePath { get; }

    /// <summary>
    /// The log's name, the full path of its file, by which it is opened and deleted.
    /// </summary>
    public string LogName => FilePath;

    public FileInfo FileInfo => new(FilePath);

    /// <summary>
    /// The start of the session, from the file's name (yyyy-MM-dd_HH-mm-ss, local time), round-trip formatted; null when the name holds none.
    /// </summary>
    public string StartTime => DateTime.TryParseExact(Path.GetFileNameWithoutExtension(FilePath), "yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var start) ? start.ToString("o", CultureInfo.InvariantCulture) : null;

    /// <summary>
    /// The time of the last line from the start, as a time span (c format).
    /// </summary>
    public string SessionDuration { get; }

    /// <summary>
    /// Each column's values, line by line, under the column's name.
    /// </summary>
    public IReadOnlyDictionary<string, IEnumerable<ValueUnitResult>> PidRows { get; }

    public string FileName => Path.GetFileName(FilePath);

    public string FolderName => Path.GetFileName(Path.GetDirectoryName(FilePath));

    /// <summary>
    /// The PID columns, all but the time.
    /// </summary>
    public int NumberOfPIDItems => items.Count;

    public int NumberOfCalculatedItems => 0;

    public int SamplesCount { get; }

    /// <summary>
    /// For an item of one column (<see cref="GetColumnItems"/>): the PID's name, its unit, and its
    /// lowest, highest and mean value; CSV logs hold no range.
    /// </summary>
    public string AbbreviatedName { get; private init; }

    public string Unit { get; private init; }

    public string Range => null;

    public double Min { get; private init; }

    public double Max { get; private init; }

    public double Mean { get; private init; }

    /// <summary>
    /// Each PID column ("Name (unit)") as an item of its own, of its numeric values.
    /// </summary>
    public IEnumerable<CSVLogDisplayItem> GetColumnItems() => PidRows.Select(column =>
    {
        var values = column.Value.Select(v => double.TryParse(v.Value?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : double.NaN).Where(value => !double.IsNaN(value)).ToArray();
        var (name, unit) = CsvLine.SplitColumnName(column.Key);
        return new CSVLogDisplayItem(FilePath, items, values.Length, SessionDuration, new Dictionary<string, IEnumerable<ValueUnitResult>> { [column.Key] = column.Value })
        {
            AbbreviatedName = name,
            Unit = unit,
            Min = values.DefaultIfEmpty().Min(),
            Max = values.DefaultIfEmpty().Max(),
            Mean = values.DefaultIfEmpty().Average(),
        };
    });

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
        var rows = lines.Skip(1).Select(CsvLine.Split).ToArray();
        var pidRows = header.Select((name, column) => (name, column)).Skip(1).ToDictionary(c => c.name, c => (IEnumerable<ValueUnitResult>)rows.Select(row => new ValueUnitResult(c.column < row.Length ? row[c.column] : string.Empty)).ToArray());
        var duration = last.Length > 0 && CsvLine.Seconds(last[0], rows[0][0]) is double seconds ? TimeSpan.FromSeconds(seconds).ToString("c", CultureInfo.InvariantCulture) : null;
        return new CSVLogDisplayItem(filePath, items, Math.Max(0, lines.Length - 1), duration, pidRows);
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

    /// <summary>
    /// A column's name as the log writes it ("Name (unit)") split into the name and the unit; the
    /// unit is null when the column names none.
    /// </summary>
    internal static (string Name, string Unit) SplitColumnName(string column)
    {
        var unitStart = column.LastIndexOf(" (", StringComparison.Ordinal);
        return unitStart < 0 ? (column, null) : (column[..unitStart], column[(unitStart + 2)..].TrimEnd(')'));
    }

    internal static string Format(double value) => value.ToString(CultureInfo.InvariantCulture);

    internal static double? Parse(string field) => double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : null;

    /// <summary>
    /// The seconds from the start of the log that a line's time tells: the seconds it holds, or, for
    /// a time of day (HH:mm:ss.fff), the time since the first line's.
    /// </summary>
    internal static double? Seconds(string time, string firstTime) => Parse(time)
        ?? (TimeSpan.TryParse(time, CultureInfo.InvariantCulture, out var timeOfDay) && TimeSpan.TryParse(firstTime, CultureInfo.InvariantCulture, out var start)
            ? ((timeOfDay - start).TotalSeconds + 86400) % 86400 : null);
}
