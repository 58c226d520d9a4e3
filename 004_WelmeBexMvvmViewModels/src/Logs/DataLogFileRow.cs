/*
 * Presents a data log file's metadata as a log file row named by the metadata Id, with its start
 * and end dates as details. IsPlaying is set through SetProperty, so a bound list is notified when
 * a row is marked as the file being played.
 */
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Logging.Data;

namespace WelmeBex.Mvvm.ViewModels.Logs;

public class DataLogFileRow : ObservableViewModel, ILogFileRow
{
    private readonly string fileName;
    private readonly DataLogFileMetadata metadata;
    private readonly string name;
    private readonly string details;
    private bool isPlaying;

    internal DataLogFileRow(DataLogFileMetadata dataLogFileMetadata)
    {
        metadata = dataLogFileMetadata;
        fileName = metadata.Id;
        name = fileName;
        details = $"{metadata.StartDate:G} to {metadata.EndDate:G}";
    }

    internal DataLogFileMetadata DataLogFileMetadata => metadata;

    public string Name => name;
    public string Details => details;
    /// <summary>
    /// The full path is exposed for opening the file, while the Id serves both as the display name
    /// and as the key that SetIsPlaying compares.
    /// </summary>
    public string FileName => metadata.FullFilePath;
    public bool IsInProgress => false;

    public bool IsPlaying
    {
        get => isPlaying;
        internal set => SetProperty(ref isPlaying, value);
    }

    /// <summary>
    /// The caller must pass the playing file's Id, not its path. Calling this on every row with the
    /// same value turns matching rows on and every other row off.
    /// </summary>
    internal void SetIsPlaying(string playingFileName) => IsPlaying = fileName == playingFileName;
}
