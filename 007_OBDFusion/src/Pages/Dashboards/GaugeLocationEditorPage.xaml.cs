using WelmeBex.Dashboards;
using WelmeBex.Mvvm.ViewModels.Dashboards;

namespace OBDFusion.Pages.Dashboards;

public partial class GaugeLocationEditorPage : ContentPage
{
	private bool isPageVisible;

	private bool isLandscapeHandlerAdded;

	public GaugeLocationEditorPage(GaugeLocationEditorViewModel viewModel)
	{
		BindingContext = viewModel;
		InitializeComponent();
	}

	/// <summary>
	/// The size and location of the gauge given, on its dashboard page.
	/// </summary>
	public GaugeLocationEditorPage(SingleDashboardPage dashboardPage, DashboardItem dashboardItem)
		: this(new GaugeLocationEditorViewModel(dashboardPage, dashboardItem))
	{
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

			// This handler is added only once for the page.
			if (!isLandscapeHandlerAdded)
			{
				vm.In_IsLandscapeChanged += (b) => setIsLandscape();
				isLandscapeHandlerAdded = true;
			}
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
