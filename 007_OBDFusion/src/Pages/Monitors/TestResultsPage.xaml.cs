/*
 * Shows test results by binding the given view model once the XAML components are built.
 */
using WelmeBex.Mvvm.ViewModels.Monitors;


namespace OBDFusion.Pages.Monitors;

public partial class
        TestResultsPage : ContentPage
{
    internal
    TestResultsPage(TestResultsViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        return;
    }
}
