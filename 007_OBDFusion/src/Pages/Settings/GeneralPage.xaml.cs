/*
 * Shows two switches, auto-connect and debug logging, which are set from the preferences when the
 * page is built and write each toggle straight back.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Settings;

public partial class GeneralPage : ContentPage
{
    private readonly Preferences preferences;
    private readonly IErrorService errorService;

    /// <summary>
    /// Each switch shows a preference and keeps what it is turned to.
    /// </summary>
    public GeneralPage(Preferences preferences, IDashboardService dashboardService,
    IDeviceDisplayService deviceDisplayService, IDialogService dialogService, IErrorService errorService)
    {
        this.preferences = preferences;
        this.errorService = errorService;
        InitializeComponent();
        // The switches start at the stored values; later changes reach the preferences through the
        // toggle handlers.
        autoConnectSwitch.IsToggled = preferences.AutoConnect;
        debugLoggingSwitch.IsToggled = preferences.IsDebugLoggingEnabled;
    }

    private void OnAutoConnectToggled(object? sender, ToggledEventArgs e) => preferences.AutoConnect = e.Value;

    /// <summary>
    /// Unlike auto-connect, a failure while changing debug logging is caught and shown through
    /// ErrorService instead of escaping the handler.
    /// </summary>
    private void OnDebugLoggingToggled(object? sender, ToggledEventArgs e)
    {
        try
        {
            preferences.IsDebugLoggingEnabled = e.Value;
        }
        catch (Exception ex)
        {
            errorService.ShowError(ex);
        }
    }
}
