using WelmeBex.Mvvm.ViewModels.Enhanced;

namespace OBDFusion.Pages.Common;

public partial class EnhancedFeatureViewerPage : ContentPage
{
    #region Constructor

    /// <summary>
    /// Read-only viewer for enhanced features; a null view model throws.
    /// </summary>
    public EnhancedFeatureViewerPage(EnhancedFeatureViewerViewModel viewModel)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

        BindingContext = viewModel;

    }

    #endregion
}
