using WelmeBex.Mvvm.Core.ViewModels;

namespace OBDFusion.Pages.Settings.CarScreen;

/// <summary>
/// Whether the app is installed on a car screen (CarPlay, Android Auto) enabled, or disabled; each
/// change is handed to the page, which writes it back.
/// </summary>
public class CarScreenViewModel : ObservableViewModel
{
    private bool hasEnabledInstallations;
    private bool hasDisabledInstallations;

    public CarScreenViewModel(bool hasEnabledInstallations, bool hasDisabledInstallations)
    {
        this.hasEnabledInstallations = hasEnabledInstallations;
        this.hasDisabledInstallations = hasDisabledInstallations;
    }

    public event Action<CarScreenViewModel, bool>? CarScreenInstallationStateChanged;

    public event Action<CarScreenViewModel, bool>? DisabledInstallationsStateChanged;

    public bool HasEnabledInstallations
    {
        get => hasEnabledInstallations;
        set => SetProperty(ref hasEnabledInstallations, value);
    }

    public bool HasDisabledInstallations
    {
        get => hasDisabledInstallations;
        set => SetProperty(ref hasDisabledInstallations, value);
    }
}

/// <summary>
/// The car screen's stored installation flags.
/// </summary>
public static class PreferomanceCarScreenTemplate
{
    public static bool HasEnabledInstallations => Microsoft.Maui.Storage.Preferences.Default.Get(nameof(HasEnabledInstallations), false);

    public static bool HasDisabledInstallations => Microsoft.Maui.Storage.Preferences.Default.Get(nameof(HasDisabledInstallations), false);
}
