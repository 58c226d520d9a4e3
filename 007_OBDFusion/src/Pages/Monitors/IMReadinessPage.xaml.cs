/*
 * Page for the IM readiness monitors: it binds the injected view model, and whenever the model
 * reports a change in monitor support, it stores that flag back on the model.
 */
using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Monitors;


namespace OBDFusion.Pages.Monitors;

public partial class
IMReadinessPage : LifecycleContentPage
{
	public
	IMReadinessPage(IMReadinessViewModel viewModel)
		: base(viewModel)
	{
		InitializeComponent();

        viewModel.NoMonitorsSupportedChanged += static (model, value) =>
        {
            model.NoMonitorsSupported = value;
        };

        BindingContext = viewModel;
        return;
	}
}
