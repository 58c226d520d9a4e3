using WelmeBex.Mvvm.ViewModels.Logs.Graphing;

namespace OBDFusion.Pages.Logs.Graphing;

/// <summary>
/// The graphs' settings and layout, opened from the graphs' menu on the configuration graphed;
/// OK saves them, Cancel keeps the saved ones, and either closes the page.
/// </summary>
public partial class GraphConfigurationPage : ContentPage
{
    public GraphConfigurationPage(GraphConfigurationViewModel viewModel, GraphsViewModel graphsViewModel)
    {
        InitializeComponent();
        graphsViewModel.ShowConfiguration(viewModel);
        BindingContext = viewModel;
        viewModel.CloseRequested += (_, _) => MainThread.InvokeOnMainThreadAsync(Navigation.PopAsync);
    }
}
