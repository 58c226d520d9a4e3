using OBDFusion.Helpers;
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
			// The grids are rebuilt whenever either collection changes; the handlers are attached
			// before InitializeComponent, so the first change can only come after the grids exist.
			viewModel.DistanceIntervals.CollectionChanged += (_, _) => { SetDistanceIntervals(viewModel); };
			viewModel.SpeedSplits.CollectionChanged += (_, _) => { SetSpeedSplits(viewModel); };

		InitializeComponent();
    }

	void
    SetDistanceIntervals(QuarterMileDetailsViewModel viewModel)
    {
        for (var i = 0;
		     i < viewModel.DistanceIntervals.Count;
		     i++)
        {
                // Each entry goes into row i, column 0, and cells are added again on every change
                // without removing the old ones.
                distanceIntervalsGrid.AddViewAt(i, 0, new Label {
                     Text = Convert.ToString(viewModel.DistanceIntervals[i]),
                     Margin = new(3), 
                     FontSize = 16,
                });
        }
    }

	void
	SetSpeedSplits(QuarterMileDetailsViewModel viewModel)
	{
		for (var i = 0;
		     i < viewModel.SpeedSplits.Count;
		     i++)
        {
			Label label;
            // Splits are stored in km/h and always shown in mph to one decimal, e.g. 100 km/h
            // shows as "62.1MPH".
            label = new() { Margin = new(3), FontSize = 16, Text = Settings.Speed.ConvertKPHToMPH(Convert.ToDecimal(viewModel.SpeedSplits[i])).ToString("n1") + "MPH"
            };
			
			speedSplitsGrid.AddViewAt(i, 0, label);
        }
	}
}
