using OBDFusion.Resources;
using WelmeBex.Mvvm.ViewModels.Setup;
using WelmeBex.Mvvm.Views;

namespace OBDFusion.Pages.Setup;

public class SetupAssistantContactSupportPage : ContentPage
{
    #region Constructors

    /// <summary>
    /// Sets only the title; the view model passed in is not stored.
    /// </summary>
    public SetupAssistantContactSupportPage(SetupAssistantContactSupportViewModel viewModel)
    {
        Title = "Contact Support";
    }

    #endregion
}
