using OBDFusion.ViewModels;

namespace OBDFusion.Pages;

/// <summary>
/// The splash page the app starts on; its overlay covers it until the startup navigation is done.
/// </summary>
public partial class MauiMainPage : ContentPage
{
    private readonly MauiMainPageViewModel viewModel;

    public MauiMainPage(MauiMainPageViewModel viewModel)
    {
        this.viewModel = viewModel;
        BindingContext = viewModel;
        InitializeComponent();
    }

    internal void _setOverlayInvisible() => viewModel.IsOverlayVisible = false;
}
