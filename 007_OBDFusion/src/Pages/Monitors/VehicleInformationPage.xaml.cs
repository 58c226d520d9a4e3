using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Monitors;

namespace OBDFusion.Pages.Monitors;

public partial class VehicleInformationPage : LifecycleContentPage
{
    /// <summary>
    /// Loads the XAML and binds the view model; lifecycle handling comes from LifecycleContentPage.
    /// </summary>
    public VehicleInformationPage(VehicleInformationViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
