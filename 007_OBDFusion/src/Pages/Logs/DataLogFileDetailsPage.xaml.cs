using WelmeBex.Mvvm.ViewModels.Logs;

namespace OBDFusion.Pages.Logs;

/// <summary>
/// A data log's details, opened from the log list: its duration, start and PIDs, and the log
/// deleted.
/// </summary>
public partial class DataLogFileDetailsPage : ContentPage
{
    public DataLogFileDetailsPage(DataLogFileDetailsViewModel viewModel, string dataLogFilePath)
    {
        InitializeComponent();
        viewModel.SetCanDelete(true);
        viewModel.CloseRequested += (_, _) => Navigation.PopModalAsync();
        closeButton.Command = new Command(() => viewModel.CloseAsync());
        // The view model tells no changes: it is bound once the log is read.
        _ = viewModel.InitializeAsync(dataLogFilePath).ContinueWith(_ => Dispatcher.Dispatch(() => BindingContext = viewModel));
    }
}
