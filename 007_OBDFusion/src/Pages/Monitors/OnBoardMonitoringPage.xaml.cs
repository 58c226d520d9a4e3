using OBDFusion.Helpers;
using OBDFusion.Pages.Common;
using OBDFusion.Services;
using WelmeBex.Mvvm.ViewModels.Monitors;


namespace OBDFusion.Pages.Monitors;

public partial class
	OnBoardMonitoringPage : LifecycleContentPage
{
	public
	OnBoardMonitoringPage()
	{
		InitializeComponent();

        var viewModel = new OnBoardMonitoringViewModel();
        // The event writes the flag back onto the model, so the bound view shows the state without
        // extra wiring.
        viewModel.NoReadinessAvailableChanged += static (model, value) =>
        {
            model.NoReadinessAvailable = value;
        };

        BindingContext = viewModel;
        return;
	}
}
