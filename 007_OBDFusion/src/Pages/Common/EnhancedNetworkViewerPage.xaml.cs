using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Enhanced;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.VehicleManagement;

namespace OBDFusion.Pages.Common;

public partial class EnhancedNetworkViewerPage : ContentPage
{
    #region Constructor

    /// <summary>
    /// Viewer for enhanced networks; a null view model throws.
    /// </summary>
    public EnhancedNetworkViewerPage(EnhancedNetworkViewerViewModel viewModel, Vehicle vehicle, EnhancedDiagnostic diagnostic)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

        viewModel.Initialize(vehicle, diagnostic);
        BindingContext = viewModel;

    }

    #endregion

    /// <summary>
    /// The row's command has run: the selection is cleared, so the same row can be tapped again.
    /// </summary>
    private void OnRowSelected(object? sender, SelectionChangedEventArgs e) => ((CollectionView)sender!).SelectedItem = null;
}
