/*
 * Trip statistics page that passes its view model to the lifecycle base page and also uses it as
 * binding context.
 */
namespace OBDFusion.Pages.Trips;

using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Trips;

/// <summary>
/// Trip statistics page.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // Prevent reflection
public partial class TripStatisticsPage : LifecycleContentPage
{
    public TripStatisticsPage(TripStatisticsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
