/*
 * Layout appearance settings page: it binds its view model and, each time it appears, subscribes
 * to size changes and runs the orientation handler once for the current size.
 */
using WelmeBex.Mvvm.ViewModels.Settings.Appearance;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Utilities.Settings;


namespace OBDFusion.Pages.Settings.Appearance;

public partial class
	LayoutAppearancePage : ContentPage
{
	public
	LayoutAppearancePage(
		LayoutAppearanceViewModel viewModel)
	{
		// BindingContext is set before InitializeComponent, so the XAML bindings resolve against
		// the view model as they are created.
		BindingContext = viewModel;
		InitializeComponent();
        return;

		static
		void HandleModelChanged(LayoutAppearanceViewModel model, AppNavigationMode mode)
		{
			model.Orientation = mode;
			return;
		}
	}
    void
    setOrientation()
    {
        return;
    }
	protected override
	void OnAppearing()
	{
		SizeChanged += OnSizeChanged;
		OnSizeChanged(Content, EventArgs.Empty);

    }
    void
    OnSizeChanged(object? sender, EventArgs e)
    {
            // When device rotates, re-evaluate
        setOrientation();
    }
}
