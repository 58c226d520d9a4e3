/*
 * Binds the injected ContactSupportInformationViewModel as the page's context; a null view model
 * or a null navigation service throws ArgumentNullException, and the navigation service is only
 * checked, not kept.
 */
using System;

using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Support;

namespace OBDFusion.Pages.Common;

public partial class ContactSupportInformationPage : ContentPage
{
    #region Constructor

    public ContactSupportInformationPage(ContactSupportInformationViewModel viewModel, INavigationService navigationService)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        _ = navigationService ?? throw new ArgumentNullException(nameof(navigationService));

        BindingContext = viewModel;

    }

    #endregion
}
