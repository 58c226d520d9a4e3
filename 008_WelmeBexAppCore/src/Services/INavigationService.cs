using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Graphing;

#nullable enable

namespace WelmeBex.AppCore.Services;

/// <summary>
/// INavigationService
/// </summary>
public interface INavigationService
{
    /// <summary>
    /// Pushes the asynchronous.
    /// </summary>
    /// <param name="pageType">Type of the page.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task PushAsync(Type pageType);

    /// <summary>
    /// Goes to the page of the route; a route from the root ("//...") returns to the app's first
    /// page.
    /// </summary>
    Task NavigateToAsync(string route);

    /// <summary>
    /// Opens the page of the view model.
    /// </summary>
    Task NavigateToAsync<TViewModel>();

    /// <summary>
    /// Asks for a text; null when cancelled.
    /// </summary>
    Task<string?> DisplayInputBoxAsync(string title, string message, string accept, string cancel, string? initialValue);

    Task DisplayAlert(string title, string message, string cancel);

    /// <summary>
    /// Pops the modal asynchronous.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task PopModalAsync();

    /// <summary>
    /// Lets the user pick one of the account's dashboard templates for the vehicle's page index;
    /// null when none is picked.
    /// </summary>
    Task<DashboardInformation?> GetDashboardFromTemplate(string vehicleId, int pageIndex);

    /// <summary>
    /// Waits for modal to close asynchronous.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task WaitForModalToCloseAsync();

    /// <summary>
    /// Pops the asynchronous.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task PopAsync();

    /// <summary>
    /// Shows the view of that name over the page shown.
    /// </summary>
    Task PopupAsync(string viewName, bool animated);

    /// <summary>
    /// Gets the page appearing awaiter.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    IPageAppearingAwaiter GetPageAppearingAwaiter();

    /// <summary>
    /// Launches the pages next opened from the given location.
    /// </summary>
    void Navigate(ScreenLaunchLocation location);

    /// <summary>
    /// The type of the page on top of the navigation stack, if any.
    /// </summary>
    Type? CurrentPageType { get; }

    /// <summary>
    /// When a page was last opened (UTC).
    /// </summary>
    DateTime ViewLastAppearedDateTimeUtc { get; }

    /// <summary>
    /// Shows the licence agreement; accepting it runs <paramref name="accepted"/>.
    /// </summary>
    void DisplayLicenseAgreement(Action accepted);

    /// <summary>
    /// The premium package that the active vehicle's enhanced features need: the vehicle, when its
    /// package was bought; else the message offers the purchase, and null is returned.
    /// </summary>
    Task<Utilities.VehicleManagement.Vehicle?> GetEuropeanPackageAsync(string message, string purchaseText, string cancelText);

    /// <summary>
    /// Gets the dashboard.
    /// </summary>
    /// <value>
    /// The dashboard.
    /// </value>
    IDashboardNavigation Dashboard { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the vehicle editor.
    /// </summary>
    /// <value>
    /// The vehicle editor.
    /// </value>
    IVehicleEditorNavigation VehicleEditor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the trouble code.
    /// </summary>
    /// <value>
    /// The trouble code.
    /// </value>
    ITroubleCodeNavigation TroubleCode { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the performance.
    /// </summary>
    /// <value>
    /// The performance.
    /// </value>
    IPerformanceNavigation Performance { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the log.
    /// </summary>
    /// <value>
    /// The log.
    /// </value>
    ILogNavigation Log { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the diagnostic.
    /// </summary>
    /// <value>
    /// The diagnostic.
    /// </value>
    IDiagnosticNavigation Diagnostic { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the settings.
    /// </summary>
    /// <value>
    /// The settings.
    /// </value>
    ISettingsNavigation Settings { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the customize.
    /// </summary>
    /// <value>
    /// The customize.
    /// </value>
    ICustomizeNavigation Customize { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the help.
    /// </summary>
    /// <value>
    /// The help.
    /// </value>
    IHelpNavigation Help { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets the view.
    /// </summary>
    /// <value>
    /// The view.
    /// </value>
    IViewNavigation View { [MethodImpl(MethodImplOptions.NoInlining)] get; }
}
