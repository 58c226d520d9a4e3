using WelmeBex.Mvvm.ViewModels.Performance;

namespace OBDFusion.Pages.Performance;

/// <summary>
/// A vehicle's tests edited: the delta-speed test's start and finish speeds.
/// </summary>
public partial class TestContainerPage : ContentPage
{
    public TestContainerPage(TestContainerViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
