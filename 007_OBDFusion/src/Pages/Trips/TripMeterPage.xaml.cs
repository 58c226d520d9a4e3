/*
 * Trip meter page that passes its view model to the lifecycle base page and also binds to it.
 */
namespace OBDFusion.Pages.Trips;

using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Trips;

/// <summary>
/// TripMeter page.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // to prevent reflection
public partial class TripMeterPage : LifecycleContentPage
{
    public TripMeterPage(TripMeterViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
