/*
 * Popup view for filtering trips. It is built from its view model through the PopupView base.
 */
using OBDFusion.Views;
using WelmeBex.Mvvm.ViewModels.Trips;

namespace OBDFusion.Pages.Trips;

public partial class TripFilterView : PopupView
{
    public TripFilterView(TripFilterViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
    }
}
