/*
 * Navigation appearance settings page that binds its view model and forwards leaving the page to
 * the model's OnNavigatedFrom.
 */
using Microsoft.Maui.Controls.Xaml;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.ViewModels.Settings.Appearance;

namespace OBDFusion.Pages.Settings.Appearance;

public partial class
NavigationAppearancePage : ContentPage
{
	public
	NavigationAppearancePage(
		NavigationAppearanceViewModel viewModel)
	{
		BindingContext = viewModel;
		InitializeComponent();
		return;
	}

	protected override
	void OnNavigatedFrom(NavigatedFromEventArgs args)
	{
        // If the binding context is not a NavigationAppearanceViewModel, leaving the page does
        // nothing.
        if (BindingContext is not NavigationAppearanceViewModel navigationAppearanceViewModel)
            return;
        
        navigationAppearanceViewModel.OnNavigatedFrom();
        return;
	}
}
