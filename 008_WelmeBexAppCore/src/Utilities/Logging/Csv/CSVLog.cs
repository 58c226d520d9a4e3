using System.Collections.Specialized;
using WelmeBex.OBD2.ECU;
using WelmeBex.Utilities.Locations;

namespace WelmeBex.Utilities.Logging.Csv;

/// <summary>
/// A CSV log read whole: a row per logged line, each value under its column's name, a number where
/// it is one. The first column is the time; a log with GPS has Latitude and Longitude columns.
/// </summary>
public class CSVLog
{
    private readonly List<OrderedDictionary> rows;
    private readonly string timeColumn;

    private CSVLog(string timeColumn, List<CSVLogDataItem> dataItems, List<OrderedDictionary> rows)
    {
        this.timeColumn = timeColumn;
        DataItems = dataItems;
        this.rows = rows;
    }

    /// <summary>
    /// The logged columns, all but the time.
    /// </summary>
    public IReadOnlyList<CSVLogDataItem> DataItems { get; }

    public int Count => rows.Count;

    public OrderedDictionary this[int rowNo] => rows[rowNo];

    /// <summary>
    /// Reads the file, telling the share of its lines read so far.
    /// </summary>
    public static async Task<CSVLog> FromLogFile(string filePath, Action<double> progress)
    {
        var lines = (await File.ReadAllLinesAsync(filePath)).Where(line => line.Length > 0).ToArray();
        var header = lines.Length > 0 ? CsvLine.Split(lines[0]) : [];
        var rows = new List<OrderedDictionary>();
        for (int i = 1; i < lines.Length; i++)
        {
            var fields = CsvLine.Split(lines[i]);
            var row = new OrderedDictionary();
            for (int column = 0; column < header.Length; column++)
                row[header[column]] = column >= fields.Length ? string.Empty : column > 0 && CsvLine.Parse(fields[column]) is double value ? value : fields[column];
            rows.Add(row);
            progress?.Invoke((double)i / (lines.Length - 1));
        }

        return new CSVLog(header.FirstOrDefault(), header.Skip(1).Select(name => new CSVLogDataItem(name)).ToList(), rows);
    }

    /// <summary>
    /// The seconds from the start of the log to the row.
    /// </summary>
    public double TimeOf(int rowNo) => CsvLine.Seconds(rows[rowNo][timeColumn] as string, rows[0][timeColumn] as string) ?? rowNo;

    public double Min(string item) => Values(item).DefaultIfEmpty().Min();

    public double Max(string item) => Values(item).DefaultIfEmpty().Max();

    public void ForEach(Action<OrderedDictionary> action) => rows.ForEach(action);

    public LatLon LatLonOf(int rowNo) => new(Parse(rows[rowNo], "Latitude") ?? 0, Parse(rows[rowNo], "Longitude") ?? 0);

    /// <summary>
    /// The route, each point with the item's value there.
    /// </summary>
    public List<LocationPoint> CreateLocationPoints(string item)
    {
        var maximum = Max(item);
        return rows.Select((row, rowNo) => new LocationPoint(LatLonOf(rowNo), (int)(Parse(row, item) ?? 0), maximum)).ToList();
    }

    private IEnumerable<double> Values(string item) => rows.Select(row => Parse(row, item)).OfType<double>();

    private static double? Parse(OrderedDictionary row, string column) => column != null && row[column] is double value ? value : null;
}

public record CSVLogDataItem(string Name);
