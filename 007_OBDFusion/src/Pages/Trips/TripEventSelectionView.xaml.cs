/*
 * Popup view for choosing a trip event. It is built from its view model through the PopupView
 * base.
 */
using OBDFusion.Views;
using WelmeBex.Mvvm.ViewModels.Trips;

namespace OBDFusion.Pages.Trips;

public partial class TripEventSelectionView : PopupView
{
    public TripEventSelectionView(TripEventSelectionViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
    }
}
