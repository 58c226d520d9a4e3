/*
 * Hosts the performance screen and its delta-speed panel. PerformancePage fills a segmented
 * control with two segments, and choosing either one builds a fresh QuarterMileView or
 * DeltaSpeedView and puts it in the page's content area. Each panel takes its own view model from
 * the PerformanceViewModel resolved from the service container, then recolors its status label as
 * the status changes. The page listens for size changes only between appearing and disappearing.
 */
using WelmeBex.Maui;
using OBDFusion.Pages.Common;
using OBDFusion.Services;
using OBDFusion.Views;

using WelmeBex.Mvvm.ViewModels.Performance;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities;


namespace OBDFusion.Pages.Performance;

public partial class
DeltaSpeedView : ContentView
{
	public
	DeltaSpeedView()
	{
		// Reads the DeltaSpeed part of the PerformanceViewModel resolved from the service
		// container rather than taking a view model through the constructor.
		var viewModel = ServiceHelper.GetRequiredService<PerformanceViewModel>().DeltaSpeed;
		BindingContext = viewModel;
		viewModel.PropertyChanged += (_, e) =>
		{
			switch (e.PropertyName)
			{
				case nameof(DeltaSpeedViewModel.Status):
					// Green covers Ready and Complete; orange covers waiting for GPS, getting
					// speed and measuring; red covers TooFast, TooSlow and Cancel. Unknown and any
					// unlisted value fall back to white.
					StatusLabel.TextColor =
						viewModel.Status switch
						{
							DeltaSpeedStatus.Unknown      => Colors.White,
							DeltaSpeedStatus.Ready        => Colors.Green,
							DeltaSpeedStatus.WaitingGPSF  => Colors.Orange,
							DeltaSpeedStatus.GettingSpeed => Colors.Orange,
							DeltaSpeedStatus.TooFast      => Colors.Red,
							DeltaSpeedStatus.Cancel       => Colors.Red,
							DeltaSpeedStatus.TooSlow      => Colors.Red,
							DeltaSpeedStatus.Measuring    => Colors.Orange,
							DeltaSpeedStatus.Complete     => Colors.Green,
							_                             => Colors.White
						};
					
					break;
			}

			return;
		};

        InitializeComponent();
    }
}

public partial class
PerformancePage : LifecycleContentPage, IRequestBarColor, IRequestStatusBarColor
{
	public PerformancePage(PerformanceViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
		// Each item pairs a fixed key with a view name, and SegmentedView_SelectedSegmentChanged
		// matches that key to decide which panel to build, so the two strings must stay identical.
		segmentedView.ItemsSource =
		[
			new SegmentedViewItem("QuarterMile{I0412E22E71EF48AE96520ACEAA600726}", PerformanceViewModel.QuarterMileViewName, true),
			new SegmentedViewItem("DeltaSpeed{0E66FF9314A04C16A9F9F3B1B2B8415B}", viewModel.DeltaSpeedViewName)
		];
		// The delta-speed segment's title follows the test's speeds as they are edited.
		segmentedView.GetVisualTreeDescendants().OfType<SegmentDisplayView>().Last().Content.SetBinding(Label.TextProperty, new Binding("DeltaSpeed.SpeedRangeString", source: viewModel));
	}

	public View
		SelectedView
	{
		set
		{
			// Replaces the content of the element named page, so the previously shown panel is
			// removed from the tree.
			page.Content = value;
			return;
		}
    }

	void
		setViewOrientation()
	{
        return;
    }

	protected override
	void OnAppearing()
	{
		base.OnAppearing();
		// The handler is subscribed here and removed in OnDisappearing. The direct call applies
		// the current size at once, without waiting for the first resize.
		SizeChanged += PerformancePage_SizeChanged;
		PerformancePage_SizeChanged(Content, EventArgs.Empty);
		return;
    }

	protected override
	void OnDisappearing()
	{
        SizeChanged -= PerformancePage_SizeChanged;
        base.OnDisappearing();
	}
    void
    PerformancePage_SizeChanged(object? sender, System.EventArgs e)
    {
        // When device rotates, re-evaluate
        setViewOrientation();
    }

    void SegmentedView_SelectedSegmentChanged(object? sender, SelectedSegmentChangedEventArgs e)
    {
            // The key is read from the sender, so events from anything other than a SegmentedView
            // are ignored.
            if (sender is not SegmentedView segmentedView)
                return;

            // Each segment key builds a new view on the page's timer; unknown keys leave the
            // current view.
            switch (segmentedView.SelectedCollectionKey)
            {
                case "QuarterMile{I0412E22E71EF48AE96520ACEAA600726}":
                    SelectedView = new QuarterMileView();
                    break;
                case "DeltaSpeed{0E66FF9314A04C16A9F9F3B1B2B8415B}":
                    SelectedView = new DeltaSpeedView();
                    break;
            }
        return;
    }
}
