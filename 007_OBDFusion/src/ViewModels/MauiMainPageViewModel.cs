using WelmeBex.Mvvm.Core.ViewModels;

namespace OBDFusion.ViewModels;

/// <summary>
/// The splash page's view model: the overlay shows until the startup navigation is done.
/// </summary>
public class MauiMainPageViewModel : ObservableViewModel
{
    private bool isOverlayVisible = true;

    public bool IsOverlayVisible
    {
        get => isOverlayVisible;
        set => SetProperty(ref isOverlayVisible, value);
    }
}
