/*
 * Wraps one CSV log display item as a log file row, building its display name and summary text
 * once in the constructor from the item's name, unit, range and statistics; the row never reports
 * being in progress.
 */
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging.Csv;

namespace WelmeBex.Mvvm.ViewModels.Logs;

public class CsvLogFileRow : ILogFileRow
{
    internal CsvLogFileRow(CSVLogDisplayItem csvLogDisplayItem)
    {
        CsvLogDisplayItem = csvLogDisplayItem;
        // An empty or null unit shows as a run of question marks before the unit formatting is
        // applied, and the " R:" suffix is appended only when Range is not null.
        Name = $"{csvLogDisplayItem.AbbreviatedName} ({(csvLogDisplayItem.Unit.IsNullOrEmpty() ? "??????????" : csvLogDisplayItem.Unit!).SpacesAwayFromPascalCaps()}){(csvLogDisplayItem.Range is null ? string.Empty : $" R: {csvLogDisplayItem.Range}")}";
        Details = $"({csvLogDisplayItem.Min} to {csvLogDisplayItem.Max})   Avg: {csvLogDisplayItem.Mean:0.0}   Samples: {csvLogDisplayItem.SamplesCount}";
    }

    internal CSVLogDisplayItem CsvLogDisplayItem { get; }

    public string Name { get; }

    public string Details { get; }

    public string FileName => CsvLogDisplayItem.FilePath;

    public bool IsInProgress => false;
}
