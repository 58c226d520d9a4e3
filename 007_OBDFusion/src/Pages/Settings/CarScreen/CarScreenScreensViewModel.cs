/*
 * Lists the car screen service's item configurations, or an empty list when the service has no
 * configuration. Selecting one opens its configuration page through the navigation service; both
 * services come from the static service helper.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.CarScreen;
using WelmeBex.AppCore.Services;
using WelmeBex.Maui;
using WelmeBex.Mvvm.Core.ViewModels;

namespace OBDFusion.Pages.Settings.CarScreen;

/// <summary>
/// The car screen's screens, each opened for configuration when selected.
/// </summary>
public partial class CarScreenScreensViewModel : ItemsViewModel<CarScreenLoggableItemConfiguration>
{
    private readonly INavigationService navigationService = ServiceHelper.GetRequiredService<INavigationService>();

    public CarScreenScreensViewModel()
        : base(ServiceHelper.GetRequiredService<ICarScreenService>().Configuration?.ItemConfigurations ?? [])
    {
    }

    /// <summary>
    /// The toolkit generates a SelectCommand from this method, which awaits the page opening.
    /// </summary>
    [RelayCommand]
    private Task Select(CarScreenLoggableItemConfiguration configuration) => navigationService.Settings.OpenCarScreenConfigurationPageAsync(configuration);
}
