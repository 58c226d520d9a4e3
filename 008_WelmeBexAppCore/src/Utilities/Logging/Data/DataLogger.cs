using System.Globalization;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Data.Enumerables;

namespace WelmeBex.Utilities.Logging.Data;

/// <summary>
/// Reads the data logs (.OCT) that an adapter's logging module records. A log is text: a header of
/// "Name=value" lines (Start and End round-trip formatted, Distance in kilometres, a PID line for
/// each logged PID), an empty line, then a record a line: the seconds since the start, the PID's
/// name, its value and the bytes of its frame in hex, separated by tabs.
/// </summary>
public static class DataLogger
{
    public const string FileExtension = ".oct";

    /// <summary>
    /// Reads the header of the log; a path with no file gives metadata with its name alone and no PIDs.
    /// </summary>
    public static void OpenAndReadFileMetadata(string filePath, out DataLogFileMetadata metadata, out PidMetadataCollection pidCollection)
    {
        var header = File.Exists(filePath) ? File.ReadLines(filePath).TakeWhile(line => line.Length > 0).Select(line => line.Split('=', 2)).Where(field => field.Length == 2).ToList() : [];
        string field(string name) => header.FirstOrDefault(f => f[0] == name)?[1];
        DateTime? time(string name) => DateTime.TryParse(field(name), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var value) ? value.ToLocalTime() : null;

        metadata = new DataLogFileMetadata(filePath, time("Start"), time("End"),
            double.TryParse(field("Distance"), NumberStyles.Float, CultureInfo.InvariantCulture, out var distance) ? distance : null);
        pidCollection = new PidMetadataCollection(header.Where(f => f[0] == "PID").Select(f => new PidValueMetadata(f[1])));
    }

    /// <summary>
    /// The PIDs a CSV log holds: its columns but the time, by their names without the unit.
    /// </summary>
    public static async Task<PidMetadataCollection> ReadCsvLogPidsAsync(string csvFilePath, CancellationToken cancellationToken)
    {
        var log = await Task.Run(() => CSVLog.FromLogFile(csvFilePath, null), cancellationToken);
        return new PidMetadataCollection(log.DataItems.Select(item => new PidValueMetadata(CsvLine.SplitColumnName(item.Name).Name)));
    }

    /// <summary>
    /// Writes a data log of the PIDs' values in the CSV log, begun at <paramref name="start"/>, beside
    /// it under the options' name (the CSV log's when empty); its path. A record's frame is its value's
    /// bytes.
    /// </summary>
    public static async Task<string> CreateFromCsvLogAsync(string csvFilePath, DateTime start, IEnumerable<IPidMetadata> pids, DataLogFileConverterOptions options, CancellationToken cancellationToken)
    {
        var log = await CSVLog.FromLogFile(csvFilePath, null);
        var names = pids.Select(pid => pid.PIDNameMetadata).ToHashSet();
        var columns = log.DataItems.Select(item => (Column: item.Name, CsvLine.SplitColumnName(item.Name).Name)).Where(column => names.Contains(column.Name)).ToList();
        var name = string.IsNullOrEmpty(options.FileName) ? Path.GetFileNameWithoutExtension(csvFilePath) : options.FileName;
        var filePath = Path.Combine(Path.GetDirectoryName(csvFilePath)!, name + FileExtension);

        try
        {
            await WriteFromCsvLogAsync(filePath, log, start, columns, cancellationToken);
        }
        catch
        {
            File.Delete(filePath);
            throw;
        }

        return filePath;
    }

    private static async Task WriteFromCsvLogAsync(string filePath, CSVLog log, DateTime start, List<(string Column, string Name)> columns, CancellationToken cancellationToken)
    {
        await using var writer = new StreamWriter(filePath, false);
        await writer.WriteLineAsync($"Start={start.ToUniversalTime():o}");
        await writer.WriteLineAsync($"End={start.AddSeconds(log.Count == 0 ? 0 : log.TimeOf(log.Count - 1)).ToUniversalTime():o}");
        foreach (var column in columns)
            await writer.WriteLineAsync($"PID={column.Name}");
        await writer.WriteLineAsync();
        for (int rowNo = 0; rowNo < log.Count; rowNo++)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var time = log.TimeOf(rowNo).ToString("F3", CultureInfo.InvariantCulture);
            foreach (var column in columns)
            {
                var cell = log[rowNo][column.Column];
                var value = Convert.ToString(cell, CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(value))
                    continue;
                // The log holds a number as a double already.
                var bytes = cell is double number ? BitConverter.GetBytes(number) : [];
                await writer.WriteLineAsync(string.Join('\t', time, column.Name, value, Convert.ToHexString(bytes)));
            }
        }
    }

    /// <summary>
    /// Every record of the log, in order; each carries the frames of all its PID's records.
    /// </summary>
    public static IEnumerable<PidRecordRepresentation> ReadLogPIDData(this string filePath)
    {
        var records = File.ReadLines(filePath).SkipWhile(line => line.Length > 0).Skip(1).Select(line => line.Split('\t')).Where(fields => fields.Length == 4).ToList();
        var frames = records.GroupBy(fields => fields[1]).ToDictionary(pid => pid.Key, pid => (IReadOnlyList<FrameRepresentation>)pid.Select(fields =>
            new FrameRepresentation(TimeSpan.FromSeconds(double.Parse(fields[0], CultureInfo.InvariantCulture)), Convert.FromHexString(fields[3]))).ToList());
        return records.Select(fields => new PidRecordRepresentation(fields[1], fields[2], frames[fields[1]])).ToList();
    }
}

/// <summary>
/// How a CSV log is converted to a data log: the data log's name, or empty for the CSV log's.
/// </summary>
public record DataLogFileConverterOptions(string FileName);

/// <summary>
/// What the header of a data log tells of its session.
/// </summary>
public class DataLogFileMetadata(string fullFilePath, DateTime? startTime, DateTime? endTime, double? travelDistance)
{
    public string FullFilePath { get; } = fullFilePath;

    /// <summary>
    /// The path by which the log is opened again and deleted.
    /// </summary>
    public string FileName => FullFilePath;

    /// <summary>
    /// The name the log is listed under.
    /// </summary>
    public string Id => Path.GetFileNameWithoutExtension(FullFilePath);

    public DateTime? StartTime { get; } = startTime;

    public DateTime StartDate => StartTime ?? default;

    public DateTime EndDate => endTime ?? StartDate;

    public DateTimeRepresentation SessionDuration => StartTime != null && endTime != null ? DateTimeRepresentation.Parse((endTime.Value - StartTime.Value).ToString("c", CultureInfo.InvariantCulture)) : null;

    /// <summary>
    /// Kilometres driven during the session, when the log holds them.
    /// </summary>
    public double? TravelDistance { get; } = travelDistance;
}

/// <summary>
/// A PID the log holds.
/// </summary>
public interface IPidMetadata
{
    /// <summary>
    /// The PID's name, by which its records are stored.
    /// </summary>
    string PIDNameMetadata { get; }
}

public class PidValueMetadata(string pidName) : IPidMetadata
{
    public string PIDNameMetadata { get; } = pidName;

    public override string ToString() => PIDNameMetadata;
}

/// <summary>
/// The PIDs a log holds, in the order of its header.
/// </summary>
public class PidMetadataCollection(IEnumerable<IPidMetadata> pids) : List<IPidMetadata>(pids);

/// <summary>
/// A data log whose PIDs are graphed.
/// </summary>
public class DataLogFile(string fullFilePath)
{
    public string FullFilePath { get; } = fullFilePath;
}
