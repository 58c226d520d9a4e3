using WelmeBex.Mvvm.ViewModels.Dashboards;

namespace OBDFusion.Pages.Dashboards;

public partial class GaugeLocationEditorPage : ContentPage
{
	private bool isPageVisible;

	public GaugeLocationEditorPage(GaugeLocationEditorViewModel viewModel)
	{
		BindingContext = viewModel;
		InitializeComponent();
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();

		isPageVisible = true;

		// SizeChanged is subscribed only while the page is visible and unsubscribed in
		// OnDisappearing.
		SizeChanged += GaugeLocationEditorPage_SizeChanged;

		if (BindingContext is GaugeLocationEditorViewModel vm)
		{
			setIsLandscape();

			// This handler is added again on every appearance and is never removed.
			vm.In_IsLandscapeChanged += (b) => setIsLandscape();
			vm.IsPageVisible = isPageVisible;
		}
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();

		SizeChanged -= GaugeLocationEditorPage_SizeChanged;

		isPageVisible = false;
		if (BindingContext is GaugeLocationEditorViewModel vm)
		{
			vm.IsPageVisible = isPageVisible;
			vm.OnDisappearing();
		}
	}

	private void GaugeLocationEditorPage_SizeChanged(object? sender, EventArgs e)
	{
		// Size changes are ignored while the page is hidden.
		if (isPageVisible)
		{
			setIsLandscape();
		}
	}

	private void setIsLandscape()
	{
		if (BindingContext is GaugeLocationEditorViewModel vm)
		{
			// Orientation is taken from the device when it is known. Otherwise it falls back to
			// the page's size, where a square counts as landscape, and finally to the view model's
			// guess.
			if (DeviceDisplay.Current.MainDisplayInfo.Orientation == DisplayOrientation.Landscape)
			{
				vm.IsLandscape = true;
				vm.IsPortrait = false;
			}
			else if (DeviceDisplay.Current.MainDisplayInfo.Orientation == DisplayOrientation.Portrait)
			{
				vm.IsLandscape = false;
				vm.IsPortrait = true;
			}
			else if (Width > 0 && Height > 0)
			{
				vm.IsLandscape = Width >= Height;
				vm.IsPortrait = Width < Height;
			}
			else
			{
				vm.IsLandscape = vm.TryGetIsLandscape;
				vm.IsPortrait = !vm.TryGetIsLandscape;
			}
		}
	}
}
