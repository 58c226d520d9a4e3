/*
 * Last step of the full setup assistant: the page builds its XAML layout and binds it to the given
 * dashboard view model, with no other logic here.
 */
using OBDFusion.Services;
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Services;
using SingleOptionItem = WelmeBex.Mvvm.Core.Primitives.SingleOptionItem;

namespace OBDFusion.Pages.Setup;

public partial class SetupAssistantDashboardPage : NextSequencerContentPage
{
    /// <summary>
    /// The last step of the full setup.
    /// </summary>
    public SetupAssistantDashboardPage(WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantDashboardViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
