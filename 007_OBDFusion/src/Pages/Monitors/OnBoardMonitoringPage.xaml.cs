/*
 * Page for on-board monitoring results: it binds the injected view model and writes each reported
 * readiness-availability change back into the model's NoReadinessAvailable property.
 */
using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Monitors;


namespace OBDFusion.Pages.Monitors;

public partial class
	OnBoardMonitoringPage : LifecycleContentPage
{
	public
	OnBoardMonitoringPage(OnBoardMonitoringViewModel viewModel)
		: base(viewModel)
	{
		InitializeComponent();

        viewModel.NoReadinessAvailableChanged += static (model, value) =>
        {
            model.NoReadinessAvailable = value;
        };

        BindingContext = viewModel;
        return;
	}
}
