using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Logs.DataLogging;
using WelmeBex.Utilities.Logging.Csv;

namespace WelmeBex.Mvvm.ViewModels.Logs;

/// <summary>
/// Opens a log from its details: the details close and the log list's player plays it.
/// </summary>
public static class LogFilePlayerViewModel
{
    /// <summary>
    /// The app's one player, which the log list shows.
    /// </summary>
    internal static DataLoggingPlaybackViewModel? Player { get; set; }

    /// <summary>
    /// Plays the log; the details are then read again from its path.
    /// </summary>
    public static async Task OpenAsync(INavigationService navigationService, CSVLogDisplayItem? csvLogDisplayItem, Func<string, Task> reinitialize)
    {
        if (csvLogDisplayItem is null || Player is null)
            return;

        await navigationService.PopModalAsync();
        await Player.StartPlayback(csvLogDisplayItem.FilePath);
        await reinitialize(csvLogDisplayItem.FilePath);
    }
}
