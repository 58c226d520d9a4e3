using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Logs;
using WelmeBex.Mvvm.ViewModels.Logs.DataLogging;

namespace OBDFusion.Pages.Logs;

/// <summary>
/// The log list: CSV logging started and stopped by hand, the logs found, a log played back by
/// tapping it.
/// </summary>
public partial class LogFilesPage : LifecycleContentPage
{
	public LogFilesPage(LogFilesViewModel viewModel, DataLoggingPlaybackViewModel playbackViewModel) : base(viewModel)
	{
		InitializeComponent();

		BindingContext = viewModel;
		playbackControls.BindingContext = playbackViewModel;
		// The rows are replaced as the list reloads (after a log is deleted too): no row stays selected.
		viewModel.LogFiles.CollectionChanged += (_, _) => logFilesList.SelectedItem = null;
	}
}
