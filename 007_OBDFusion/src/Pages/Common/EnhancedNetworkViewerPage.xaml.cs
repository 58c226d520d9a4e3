using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Enhanced;

namespace OBDFusion.Pages.Common;

public partial class EnhancedNetworkViewerPage : ContentPage
{
    #region Constructor

    /// <summary>
    /// Viewer for enhanced networks; a null view model throws.
    /// </summary>
    public EnhancedNetworkViewerPage(EnhancedNetworkViewerViewModel viewModel)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

        BindingContext = viewModel;

    }

    #endregion
}
