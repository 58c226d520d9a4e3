/*
 * Car screen configuration page that builds its XAML and then binds the injected view model.
 */
using OBDFusion.Pages.Common;
using OBDFusion.Pages.Settings.CarScreen;


namespace OBDFusion.Pages.Settings.CarScreen;

public partial class
	CarScreenConfigurationPage : ContentPage
{
	public
	CarScreenConfigurationPage(CarScreenConfigurationViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
		return;
	}
}
