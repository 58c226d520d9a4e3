/*
 * Page for the trip collection. It hands its view model to the lifecycle base page and also uses
 * it as the binding context.
 */
using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Trips;

namespace OBDFusion.Pages.Trips;

public partial class TripCollectionPage : LifecycleContentPage
{
	public TripCollectionPage(TripCollectionViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();

		BindingContext = viewModel;
	}
}
