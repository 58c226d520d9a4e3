using System;
using CommunityToolkit.Maui.Markup;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Devices;
using WelmeBex.Mvvm.ViewModels.Support;
using WelmeBex.OBD2.Devices;

namespace OBDFusion.Pages.Common;

public partial class ContactSupportInformationPage : ContentPage
{
    #region Constructor

    /// <summary>
    /// Support contact page; both dependencies must be non-null or the constructor throws.
    /// </summary>
    public ContactSupportInformationPage(ContactSupportInformationViewModel viewModel, INavigationService navigationService)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        _ = navigationService ?? throw new ArgumentNullException(nameof(navigationService));

        BindingContext = viewModel;

    }

    #endregion
}
