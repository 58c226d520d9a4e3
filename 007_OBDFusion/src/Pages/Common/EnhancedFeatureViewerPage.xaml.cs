/*
 * Shows one enhanced diagnostic by initializing the view model with it before binding, so the
 * bindings first see the initialized state; a null view model throws.
 */
using WelmeBex.Mvvm.ViewModels.Enhanced;
using WelmeBex.OBD2.Enhanced;

namespace OBDFusion.Pages.Common;

public partial class EnhancedFeatureViewerPage : ContentPage
{
    #region Constructor

    public EnhancedFeatureViewerPage(EnhancedFeatureViewerViewModel viewModel, EnhancedDiagnostic diagnostic)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

        viewModel.Initialize(diagnostic);
        BindingContext = viewModel;

    }

    #endregion
}
