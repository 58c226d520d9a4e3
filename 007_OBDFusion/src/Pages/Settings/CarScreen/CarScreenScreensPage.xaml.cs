/*
 * Car screen list page that creates a new CarScreenScreensViewModel itself, instead of receiving
 * one through the constructor, and binds to it.
 */
using Microsoft.Maui.Controls.Shapes;
using OBDFusion.Pages.Common;
using OBDFusion.Pages.Settings.CarScreen;


namespace OBDFusion.Pages.Settings.CarScreen;

public partial class
    CarScreenScreensPage : LifecycleContentPage
{
	public
	CarScreenScreensPage()
	{
		InitializeComponent();
        var viewModel = new CarScreenScreensViewModel();
        BindingContext = viewModel;
		return;
	}
}
