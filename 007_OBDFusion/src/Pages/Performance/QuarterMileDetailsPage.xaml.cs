/*
 * Shows quarter-mile details as two grids of labels, one for distance intervals and one for speed
 * splits. Each grid is rebuilt from scratch whenever its collection in the view model changes.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Performance;


namespace OBDFusion.Pages.Performance;

public partial class
QuarterMileDetailsPage : ContentPage
{
	internal
	QuarterMileDetailsPage(QuarterMileDetailsViewModel viewModel)
	{
			BindingContext = viewModel;
			viewModel.DistanceIntervals.CollectionChanged += (_, _) => { SetDistanceIntervals(viewModel); };
			viewModel.SpeedSplits.CollectionChanged += (_, _) => { SetSpeedSplits(viewModel); };

		InitializeComponent();
    }

	void
    SetDistanceIntervals(QuarterMileDetailsViewModel viewModel)
    {
        // Clearing first means a removed or reordered entry never leaves a stale label. The loop
        // then puts entry i in row i, so two entries fill rows 0 and 1 of column 0.
        distanceIntervalsGrid.Clear();
        for (var i = 0;
		     i < viewModel.DistanceIntervals.Count;
		     i++)
        {
                // Each entry goes into row i, column 0; the old cells are cleared first.
                distanceIntervalsGrid.Add(new Label {
                     Text = Convert.ToString(viewModel.DistanceIntervals[i]),
                     Margin = new(3), 
                     FontSize = 16,
                }, 0, i);
        }
    }

	void
	SetSpeedSplits(QuarterMileDetailsViewModel viewModel)
	{
		// This is the same full rebuild as SetDistanceIntervals: clear the grid, then add one
		// label per split, with split i in row i.
		speedSplitsGrid.Clear();
		for (var i = 0;
		     i < viewModel.SpeedSplits.Count;
		     i++)
        {
			Label label;
            // Each split shows its speed, in the run's unit, and its time.
            label = new() { Margin = new(3), FontSize = 16, Text = Convert.ToString(viewModel.SpeedSplits[i])
            };
			
			speedSplitsGrid.Add(label, 0, i);
        }
	}
}
