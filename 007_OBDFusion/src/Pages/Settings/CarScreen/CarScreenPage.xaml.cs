/*
 * Car screen settings page that creates its own view model from the template's current enabled and
 * disabled installation flags, then writes each later change of either flag back into the model's
 * matching property.
 */
using OBDFusion.Pages.Common;
using OBDFusion.Services;


namespace OBDFusion.Pages.Settings.CarScreen;

public partial class
CarScreenPage : LifecycleContentPage
{
	public
	CarScreenPage()
	{
		InitializeComponent();

        var viewModel = new CarScreenViewModel(PreferomanceCarScreenTemplate.HasEnabledInstallations,
            PreferomanceCarScreenTemplate.HasDisabledInstallations);
        viewModel.CarScreenInstallationStateChanged += static (model, value) =>
        {
            model.HasEnabledInstallations = value;
        };
        viewModel.DisabledInstallationsStateChanged += static (model, value) =>
        {
            model.HasDisabledInstallations = value;
        };

        BindingContext = viewModel;
        return;
	}
}
