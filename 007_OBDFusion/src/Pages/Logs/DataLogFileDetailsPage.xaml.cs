using WelmeBex.Mvvm.ViewModels.Logs;

namespace OBDFusion.Pages.Logs;

/// <summary>
/// A data log's details, opened from the log list: its duration, start and PIDs, and the log
/// deleted.
/// </summary>
public partial class DataLogFileDetailsPage : ContentPage
{
    private readonly DataLogFileDetailsViewModel viewModel;

    public DataLogFileDetailsPage(DataLogFileDetailsViewModel viewModel, string dataLogFilePath)
    {
        this.viewModel = viewModel;
        InitializeComponent();
        viewModel.SetCanDelete(true);
        viewModel.CloseRequested += (_, _) => Navigation.PopModalAsync();
        _ = showAsync(dataLogFilePath);
    }

    /// <summary>
    /// The view model tells no changes: it is bound once the log is read.
    /// </summary>
    private async Task showAsync(string filePath)
    {
        await viewModel.InitializeAsync(filePath);
        await Dispatcher.DispatchAsync(() => BindingContext = viewModel);
    }

    private async void OnCloseClicked(object? sender, EventArgs e) => await viewModel.CloseAsync();
}
