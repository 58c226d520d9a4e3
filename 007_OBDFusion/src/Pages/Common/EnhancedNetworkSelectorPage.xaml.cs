/*
 * Binds the injected EnhancedNetworkSelectorViewModel as the page's context; a null view model or
 * a null navigation service throws ArgumentNullException, and the navigation service is only
 * checked, not stored.
 */
using OBDFusion.Services;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Enhanced;

namespace OBDFusion.Pages.Common;

public partial class EnhancedNetworkSelectorPage : ContentPage
{
    #region Constructor

    public EnhancedNetworkSelectorPage(EnhancedNetworkSelectorViewModel viewModel, INavigationService navigationService)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        _ = navigationService ?? throw new ArgumentNullException(nameof(navigationService));

        BindingContext = viewModel;

    }

    #endregion
}
