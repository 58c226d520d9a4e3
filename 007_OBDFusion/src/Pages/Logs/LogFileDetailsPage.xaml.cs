using WelmeBex.Mvvm.ViewModels.Logs;
using WelmeBex.Utilities.Logging.Csv;

namespace OBDFusion.Pages.Logs;

/// <summary>
/// A CSV log's details, opened from the log list: its start and duration, and the log opened,
/// shared or deleted.
/// </summary>
public partial class LogFileDetailsPage : ContentPage
{
    private readonly LogFileDetailsViewModel viewModel;

    public LogFileDetailsPage(LogFileDetailsViewModel viewModel, CSVLogDisplayItem csvLogDisplayItem)
    {
        this.viewModel = viewModel;
        InitializeComponent();
        viewModel.SetCanDelete(true);
        viewModel.CloseRequested += (_, _) => Navigation.PopModalAsync();
        _ = showAsync(csvLogDisplayItem.FilePath);
    }

    /// <summary>
    /// The view model tells no changes: it is bound once the log is read.
    /// </summary>
    private async Task showAsync(string filePath)
    {
        await viewModel.InitializeAsync(filePath);
        await Dispatcher.DispatchAsync(() =>
        {
            BindingContext = viewModel;
            viewModel.DeleteCommand.NotifyCanExecuteChanged();
        });
    }

    private async void OnCloseClicked(object? sender, EventArgs e) => await viewModel.CloseAsync();
}
