/*
 * Quarter-mile panel that takes the QuarterMile part of the resolved performance view model and
 * reacts to its property changes. Replacing DistanceIntervals hooks every new interval so that any
 * edit re-runs UpdateIntervalsUICommand, and a Status change recolors the status label.
 */
using WelmeBex.Maui;
using WelmeBex.Mvvm.ViewModels.Performance;
using OBDFusion.Services;

namespace OBDFusion.Pages.Performance;

public partial class
	QuarterMileView : ContentView
{
	public
	QuarterMileView()
	{
		var viewModel = ServiceHelper.GetRequiredService<PerformanceViewModel>().QuarterMile;
		BindingContext = viewModel;
		viewModel.PropertyChanged += (_, e) =>
		{
            switch (e.PropertyName)
            {
                case nameof(QuarterMileViewModel.DistanceIntervals):
                    // Each interval in the new collection gets its own handler, so changing a
                    // single interval refreshes the intervals UI without the collection being
                    // replaced.
                    foreach (var distanceInterval in viewModel.DistanceIntervals)
                    {
                        distanceInterval.PropertyChanged += (_, _) =>
                        {
                            viewModel.UpdateIntervalsUICommand.Execute(null);
                        };
                    }

                    // This runs once now as well, since the new collection has not yet raised any
                    // item change of its own.
                    viewModel.UpdateIntervalsUICommand.Execute(null);
                    break;
                case nameof(QuarterMileViewModel.Status):
                    // Unlike the delta-speed panel, there is no explicit Unknown case here; any
                    // status not listed shows white.
                    StatusLabel.TextColor =
                        viewModel.Status switch
                        {
                            QuarterMileStatus.Ready          => Colors.Green,
                            QuarterMileStatus.WaitingForGPSF => Colors.Orange,
                            QuarterMileStatus.TooFast        => Colors.Red,
                            QuarterMileStatus.TooSlow        => Colors.Red,
                            QuarterMileStatus.Cancel         => Colors.Red,
                            QuarterMileStatus.Measuring      => Colors.Orange,
                            QuarterMileStatus.Complete       => Colors.Green,
                            _                                => Colors.White
                        };

                    break;
            }
            
            return;
		};
		InitializeComponent();
	}
}
