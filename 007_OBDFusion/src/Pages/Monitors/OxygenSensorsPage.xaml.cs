/*
 * Page for oxygen sensor monitors: it binds the injected view model, and each
 * NoOxygenSensorsMonitoredChanged event stores its value in the model's matching property.
 */
using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Monitors;


namespace OBDFusion.Pages.Monitors;

public partial class
	OxygenSensorsPage : LifecycleContentPage
{
	public
	OxygenSensorsPage(OxygenSensorsViewModel viewModel)
		: base(viewModel)
	{
		InitializeComponent();


        viewModel.NoOxygenSensorsMonitoredChanged += static (model, value) =>
        {
            model.NoOxygenSensorsMonitored = value;
        };

        BindingContext = viewModel;
        return;
	}
}
