using WelmeBex.Mvvm.ViewModels.Setup;

namespace OBDFusion.Pages.Setup;

public partial class SetupAssistantContactSupportPage : ContentPage
{
    #region Constructors

    /// <summary>
    /// Offers to e-mail support about the adapter chosen and whether it answered; the view model's
    /// close request closes the page.
    /// </summary>
    public SetupAssistantContactSupportPage(SetupAssistantContactSupportViewModel viewModel, WelmeBex.OBD2.Communications.InterfaceCommunicationType selectedCommunicationType, bool didConnectToAdapter)
    {
        Title = "Contact Support";
        viewModel.Initialize(selectedCommunicationType, didConnectToAdapter);
        viewModel.CloseRequested += (sender, e) => MainThread.InvokeOnMainThreadAsync(Navigation.PopModalAsync);
        InitializeComponent();
        BindingContext = viewModel;
    }

    #endregion
}
