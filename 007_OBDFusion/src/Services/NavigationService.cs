/*
 * Implements every navigation contract of the app against the MAUI window, and each navigator
 * property returns this same instance. Most methods turn a relative name into a type under
 * OBDFusion.Pages and build it from the given arguments plus the container. Pushes and pops go to
 * the flyout's detail stack when the window shows a flyout, otherwise to the window page's own
 * stack. All of them run on the main thread. Methods that need a result open the page modally,
 * wait for its modal pop through the application's ModalPopped event, then read the page's binding
 * context or a value captured from its view model.
 */
using Microsoft.Extensions.DependencyInjection;
using OBDFusion.Pages.Settings;
using WelmeBex.AppCore.CarScreen;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Graphing;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Performance;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.VehicleReporting;
using Color = WelmeBex.Core.Graphics.Color;

namespace OBDFusion.Services;

/// <summary>
/// Navigation on MAUI's navigation stack of the app's window. Each navigator opens its page by
/// name from OBDFusion.Pages, with the page's other constructor arguments from the container;
/// opening a page that isn't in the app throws, for the caller's error handling.
/// </summary>
public sealed class NavigationService(IServiceProvider serviceProvider) : INavigationService,
    IDashboardNavigation, IVehicleEditorNavigation, ITroubleCodeNavigation, IPerformanceNavigation, ILogNavigation,
    IDiagnosticNavigation, ISettingsNavigation, ICustomizeNavigation, IHelpNavigation, IViewNavigation
{
    /// <summary>
    /// Resolved on every use, so it follows the window's page after the startup navigation replaces
    /// it. With a flyout, pages go onto the detail page's stack and the menu stays in place.
    /// </summary>
    private static INavigation Navigation => Application.Current!.Windows[0].Page is FlyoutPage flyoutPage ? flyoutPage.Detail.Navigation : Application.Current!.Windows[0].Page!.Navigation;

    /// <summary>
    /// Every navigator is this one object; the properties only narrow it to each interface.
    /// </summary>
    public IDashboardNavigation Dashboard => this;
    public IVehicleEditorNavigation VehicleEditor => this;
    public ITroubleCodeNavigation TroubleCode => this;
    public IPerformanceNavigation Performance => this;
    public ILogNavigation Log => this;
    public IDiagnosticNavigation Diagnostic => this;
    public ISettingsNavigation Settings => this;
    public ICustomizeNavigation Customize => this;
    public IHelpNavigation Help => this;
    public IViewNavigation View => this;

    /// <summary>
    /// Reads the navigation stack only, so a modal page on top is not reported; null when the stack
    /// is empty.
    /// </summary>
    public Type? CurrentPageType => Navigation.NavigationStack.LastOrDefault()?.GetType();

    /// <summary>
    /// Set by openAsync after its push completes; PushAsync and the modal navigation pages pushed
    /// directly leave it unchanged.
    /// </summary>
    public DateTime ViewLastAppearedDateTimeUtc { get; private set; }

    /// <summary>
    /// Unlike openAsync, this reuses an instance registered in the container when there is one, and
    /// records no appearance time.
    /// </summary>
    public Task PushAsync(Type pageType) =>
        MainThread.InvokeOnMainThreadAsync(() => Navigation.PushAsync((Page)ActivatorUtilities.GetServiceOrCreateInstance(serviceProvider, pageType)));

    /// <summary>
    /// The app has no routes of its own: every route returns to the root page.
    /// </summary>
    public Task NavigateToAsync(string route) => MainThread.InvokeOnMainThreadAsync(() => Navigation.PopToRootAsync());

    /// <summary>
    /// The view model's page stands under OBDFusion.Pages as the view model under WelmeBex.Mvvm.ViewModels.
    /// </summary>
    public Task NavigateToAsync<TViewModel>() => openAsync(typeof(TViewModel).FullName!["WelmeBex.Mvvm.ViewModels.".Length..].Replace("ViewModel", "Page"), false);

    /// <summary>
    /// Prompts are shown on the window's page itself, even when it is a flyout page; a null initial
    /// value gives an empty entry.
    /// </summary>
    public Task<string?> DisplayInputBoxAsync(string title, string message, string accept, string cancel, string? initialValue) =>
        MainThread.InvokeOnMainThreadAsync(() => Application.Current!.Windows[0].Page!.DisplayPromptAsync(title, message, accept, cancel, initialValue: initialValue ?? string.Empty))!;

    public Task DisplayAlert(string title, string message, string cancel) =>
        MainThread.InvokeOnMainThreadAsync(() => Application.Current!.Windows[0].Page!.DisplayAlertAsync(title, message, cancel));

    public Task PopAsync() => MainThread.InvokeOnMainThreadAsync(() => Navigation.PopAsync());

    /// <summary>
    /// The view name resolves like any page name under OBDFusion.Pages and is always opened
    /// modally.
    /// </summary>
    public Task PopupAsync(string viewName, bool animated) => openAsync(viewName, true);

    public Task PopModalAsync() => MainThread.InvokeOnMainThreadAsync(() => Navigation.PopModalAsync());

    /// <summary>
    /// Account sign-in stand-in: the templates are the account's, and no account is signed in, so
    /// none is picked.
    /// </summary>
    public Task<DashboardInformation?> GetDashboardFromTemplate(string vehicleId, int pageIndex) => Task.FromResult<DashboardInformation?>(null);

    /// <summary>
    /// Completes when the modal page on top now is popped.
    /// </summary>
    public Task WaitForModalToCloseAsync()
    {
        // The task source lets a caller on any thread await what the main-thread callback below
        // observes.
        var closed = new TaskCompletionSource();
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Only the modal on top at this moment is awaited; the handler ignores pops of any
            // other modal.
            Page? modal = Navigation.ModalStack.LastOrDefault();
            if (modal == null)
            {
                // With no modal shown, the wait completes at once.
                closed.TrySetResult();
                return;
            }
            // Reading the top modal and subscribing happen in the same main-thread callback, so
            // that modal cannot be popped unnoticed in between.
            void onPopped(object? sender, ModalPoppedEventArgs e)
            {
                if (e.Modal == modal)
                {
                    // The handler removes itself, so the application event keeps no handler once
                    // the wait has ended.
                    Application.Current!.ModalPopped -= onPopped;
                    closed.TrySetResult();
                }
            }
            Application.Current!.ModalPopped += onPopped;
        });
        return closed.Task;
    }

    /// <summary>
    /// Watches the top of the navigation stack, or the window page when the stack is empty. Taken
    /// before a push, it completes when the page underneath appears again on return.
    /// </summary>
    public IPageAppearingAwaiter GetPageAppearingAwaiter() => new PageAppearingAwaiter(Navigation.NavigationStack.LastOrDefault() ?? Application.Current!.Windows[0].Page!);

    /// <summary>
    /// Every page launches from the root's navigation here, its modal pages over the whole window, so
    /// nothing is popped: the pages under the one launched stay (the vehicle editor under Add Vehicle).
    /// </summary>
    public void Navigate(ScreenLaunchLocation location) { }

    public void DisplayLicenseAgreement(Action accepted)
    {
        // The callback is set before the modal push, so it is in place by the time the user can
        // accept.
        var licensePage = serviceProvider.GetRequiredService<LicensePage>();
        licensePage.Accepted = accepted;
        Navigation.PushModalAsync(licensePage);
    }

    public async Task<Vehicle?> GetEuropeanPackageAsync(string message, string purchaseText, string cancelText)
    {
        var vehicles = serviceProvider.GetRequiredService<IVehicleManagementService>();
        var vehicle = vehicles.GetActiveVehicle();
        // An active vehicle whose year and make already have licensed enhanced diagnostics is
        // returned without asking.
        if (vehicle != null && vehicles.HasLicensedEnhancedDiagnostics(vehicle.Year, vehicle.Make))
            return vehicle;

        // Otherwise the user is offered the purchase, and choosing it opens the extras page. Null
        // is still returned, because nothing is licensed at this point.
        if (await serviceProvider.GetRequiredService<IDialogService>().DisplayTwoButtonAlert(string.Empty, message, purchaseText, cancelText))
            await Settings.OpenPurchaseExtrasPageAsync();
        return null;
    }

    /// <summary>
    /// Opens the page OBDFusion.Pages.<paramref name="pageName"/>, built with the given arguments.
    /// </summary>
    private Task<Page> openAsync(string pageName, bool modal, params object[] arguments) => MainThread.InvokeOnMainThreadAsync(async () =>
    {
        // With throwOnError, an unknown name throws TypeLoadException instead of giving null, so a
        // page missing from the app reaches the caller's error handling.
        Type pageType = typeof(NavigationService).Assembly.GetType("OBDFusion.Pages." + pageName, throwOnError: true)!;
        // ActivatorUtilities fills constructor parameters from the given arguments by type and
        // resolves the rest from the container. For example, a TroubleCodeModel passed by
        // OpenTroubleCodeDetailsAsync fills its parameter, and the page's services come from the
        // container.
        var page = (Page)ActivatorUtilities.CreateInstance(serviceProvider, pageType, arguments);
        await (modal ? Navigation.PushModalAsync(page) : Navigation.PushAsync(page));
        // The appearance time is taken only once the push has completed.
        ViewLastAppearedDateTimeUtc = DateTime.UtcNow;
        return page;
    });

    private async Task<T> openForResultAsync<T>(string pageName, params object[] arguments)
    {
        await openUntilClosedAsync(pageName, arguments);
        return default!;
    }

    /// <summary>
    /// Opens the page modally; completes with it once it is closed.
    /// </summary>
    private async Task<Page> openUntilClosedAsync(string pageName, params object[] arguments)
    {
        // The page must be opened modally here, because the wait below watches only the modal
        // stack.
        Page page = await openAsync(pageName, true, arguments);
        // openAsync has finished the push on the main thread, so the modal on top when the wait
        // starts is this page.
        await WaitForModalToCloseAsync();
        return page;
    }

    /// <summary>
    /// Completes once the configuration page is closed (the page under it appears again), its changes applied.
    /// </summary>
    public async Task OpenDisplayConfigurationAsync(DashboardItem dashboardItem)
    {
        // The awaiter is taken before the push, on the page then on top, so its next Appearing
        // marks the return from the configuration page.
        var closed = GetPageAppearingAwaiter();
        await openAsync("Dashboards.DisplayConfigurationPage", false, dashboardItem);
        await closed.WaitAsync();
    }
    public Task OpenStyleEditorAsync(DashboardItem dashboardItem) => openAsync("Dashboards.StyleEditorPage", false, dashboardItem);
    /// <summary>
    /// ChangesMade is read from the page's binding context after it closes; a binding context of
    /// another type makes the cast throw.
    /// </summary>
    public async Task<bool> OpenDashboardManagementAsync() =>
        ((WelmeBex.Mvvm.ViewModels.Dashboards.Management.DashboardManagementViewModel)(await openUntilClosedAsync("Dashboards.DashboardManagementPage")).BindingContext).ChangesMade;
    public Task OpenGaugeSizeAndLocationEditorAsync(SingleDashboardPage dashboardPage, DashboardItem dashboardItem) => openAsync("Dashboards.GaugeLocationEditorPage", false, dashboardPage, dashboardItem);
    public Task<bool> OpenCopyAndLinkDashboardsPageAsync(Vehicle activeVehicle) => openForResultAsync<bool>("Dashboards.CopyAndLinkDashboardsPage", activeVehicle);
    /// <summary>
    /// The steps of adding a display follow each other in a modal navigation page, its type first.
    /// </summary>
    public Task OpenAddNewDisplayPageAsync(AddNewDisplayState addNewDisplayState) => MainThread.InvokeOnMainThreadAsync(() => Navigation.PushModalAsync(new NavigationPage(
        ActivatorUtilities.CreateInstance<Pages.Dashboards.SelectNewDisplayTypePage>(serviceProvider, addNewDisplayState))));
    /// <summary>
    /// Null when the settings view model reports a cancel or is of another type; otherwise its
    /// chosen background colour.
    /// </summary>
    public async Task<Color?> OpenDashboardSettingsPageAsync(SingleDashboardPage dashboardPage) =>
        (await openUntilClosedAsync("Dashboards.DashboardSettingsPage", dashboardPage)).BindingContext is WelmeBex.Mvvm.ViewModels.Dashboards.DashboardSettingsViewModel { UserCanceled: false } settings ? settings.BackgroundColor.Color : null;
    public Task OpenDashboardTutorialPageAsync() => openAsync("Dashboards.DashboardTutorialPage", true);

    public Task OpenVehicleEditorAsync(bool displayModal) => openAsync("Settings.VehicleEditorPage", displayModal);
    /// <summary>
    /// The view model's Result is read once the page has closed; the null-forgiving operator takes
    /// for granted that the page set it.
    /// </summary>
    public async Task<ManuallyAddVehicleResult> OpenManuallyAddVehiclePageAsync() =>
        ((ManuallyAddVehicleViewModel)(await openUntilClosedAsync("Settings.ManuallyAddVehiclePage")).BindingContext).Result!;
    public Task OpenEnhancedNetworkViewerAsync(Vehicle vehicle, EnhancedDiagnostic diagnostic) => openAsync("Common.EnhancedNetworkViewerPage", false, vehicle, diagnostic);
    public Task OpenEnhancedFeatureViewerAsync(EnhancedDiagnostic diagnostic) => openAsync("Common.EnhancedFeatureViewerPage", false, diagnostic);
    public Task OpenSupportedPidsViewerAsync(List<EcuSupportedItemsViewModel> supportedSaePids) => openAsync("Settings.SupportedPidsPage", false, supportedSaePids);

    public Task OpenTroubleCodeDetailsAsync(TroubleCodeModel troubleCode) => openAsync("Diagnostics.TroubleCodeDetailPage", false, troubleCode);
    public Task OpenTroubleCodesViewerAsync(TroubleCodeGroup troubleCodeGroup) => openAsync("Diagnostics.TroubleCodesViewerPage", false, troubleCodeGroup);

    /// <summary>
    /// Delegates to a new PerformanceNavigation built on the same container.
    /// </summary>
    public Task OpenQuarterMileDetailsAsync(QuarterMileResults results) => new PerformanceNavigation(serviceProvider).OpenQuarterMileDetailsAsync(results);

    public Task<bool> OpenLogFileDetailsAsync(CSVLogDisplayItem csvLogDisplayItem) => openForResultAsync<bool>("Logs.LogFileDetailsPage", csvLogDisplayItem);
    public Task<bool> OpenDataLogFileDetailsAsync(string dataLogFilePath) => openForResultAsync<bool>("Logs.DataLogFileDetailsPage", dataLogFilePath);
    /// <summary>
    /// The editor changes the configuration's graph (its number counted from 1) in place; it deletes
    /// no graph, so false.
    /// </summary>
    public async Task<bool> OpenEditGraphAsync(GraphConfiguration graphConfiguration, int graphNumber)
    {
        // The editor is resolved and configured first, then handed to the page as a constructor
        // argument, so the page binds to the configured instance.
        var editor = serviceProvider.GetRequiredService<WelmeBex.Mvvm.ViewModels.Logs.Graphing.EditGraphViewModel>();
        // Converts the graph number counted from 1 to an index counted from 0: graph 1 becomes
        // index 0.
        editor.SetGraphConfiguration(graphConfiguration, graphNumber - 1);
        await openUntilClosedAsync("Logs.EditGraphPage", editor);
        return false;
    }

    public Task OpenTestResults(string title, List<DiagnosticTestResultRowGroup> groupedRows) => openAsync("Monitors.TestResultsPage", false, title, groupedRows);
    public Task OpenPIDResults(List<PIDNameValueRow> rows) => openAsync("Monitors.PIDResultsPage", false, rows);

    public Task OpenPurchaseExtrasPageAsync() => openAsync("Settings.Extras.ExtrasCategoriesPage", false);
    public Task OpenExtrasCategoryPageAsync(InAppProductCategoryViewModel category, string? productIdentifier = null) => openAsync("Settings.Extras.ExtrasCategoryPage", false, category);
    public Task OpenExtrasProductPageAsync(IInAppProductViewModel product) => openAsync("Settings.Extras.ExtrasProductPage", false, product);
    /// <summary>
    /// The editor's parameter as it closes; null when cancelled.
    /// </summary>
    public async Task<AdvancedUserPID?> OpenUserPIDEditorAsync(AdvancedUserPID pid, bool isNewPid)
    {
        var editor = serviceProvider.GetRequiredService<UserDefinedPidEditorViewModel>();
        editor.SetPid(pid, isNewPid);
        AdvancedUserPID? result = null;
        // The result is captured when the editor asks to close: null when cancelled, otherwise the
        // editor's ExistingPid. It is returned only after the modal page is gone.
        editor.CloseRequested += (_, _) => { result = editor.IsCanceled ? null : editor.ExistingPid; return Task.CompletedTask; };
        await openUntilClosedAsync("Settings.UserDefinedPidEditorPage", editor);
        return result;
    }
    public Task OpenCarScreenScreensConfigurationPageAsync() => openAsync("Settings.CarScreen.CarScreenScreensPage", false);
    /// <summary>
    /// The page takes a view model that wraps the configuration, built here rather than by the
    /// container.
    /// </summary>
    public Task OpenCarScreenConfigurationPageAsync(CarScreenLoggableItemConfiguration configuration) => openAsync("Settings.CarScreen.CarScreenConfigurationPage", false, new OBDFusion.Pages.Settings.CarScreen.CarScreenConfigurationViewModel(configuration));
    public Task OpenAlertsConfigurationPageAsync() => openAsync("Settings.Alerts.AlertsConfigurationPage", false);

    public Task OpenCustomizeHistoryPageAsync() => openAsync("Customize.CustomizeHistoryPage", false);

    public Task OpenHelpPageAsync(string helpPagePath, bool displayModally) => openAsync("Settings.HelpFilePage", displayModally, helpPagePath);
    public Task OpenHelpCategoryPageAsync() => openAsync("Settings.HelpPage", false);

    public Task OpenHtmlWebViewAsync(string html, HtmlWebViewDisplayOptions displayOptions) => openAsync("Common.HtmlWebViewPage", false, html, displayOptions);
    public Task OpenHtmlFileWebViewAsync(string htmlFilePath, bool displayModally) => openAsync("Common.HtmlWebViewPage", displayModally, htmlFilePath);
    /// <summary>
    /// A null title is passed on as an empty string.
    /// </summary>
    public Task OpenNameDetailsCollectionViewAsync(string? title, List<NameDetailsRow> rows) => openAsync("Common.NameDetailsCollectionPage", false, title ?? "", rows);
    public Task OpenNameDetailsImageGroupedCollectionViewAsync(string? title, List<NameDetailsImageGroup> groupedRows) => openAsync("Common.NameDetailsImageGroupedCollectionPage", false, title ?? "", groupedRows);
    /// <summary>
    /// The same LicensePage type as the licence agreement, opened modally, with a flag for the
    /// agree buttons.
    /// </summary>
    public Task OpenTermsOfUseAsync(bool showAgreeButtons) => openAsync("Settings.LicensePage", true, showAgreeButtons);

    /// <summary>
    /// The assistant's steps follow each other in a modal navigation page; true when it ends with
    /// the vehicle connected.
    /// </summary>
    public async Task<bool> OpenSetupAssistantAsync(bool fullSetup)
    {
        // The assistant's pages share this object and set ConnectedSuccessfully on it; it is read
        // only after the whole modal navigation page has closed.
        var result = new SetupAssistantResult();
        // The modal is wrapped in a NavigationPage, so the assistant's later steps push inside it,
        // and the modal stays open until its last step closes it.
        await MainThread.InvokeOnMainThreadAsync(() => Navigation.PushModalAsync(new NavigationPage(
            ActivatorUtilities.CreateInstance<Pages.Setup.SetupAssistantAdapterSelectionPage>(serviceProvider, fullSetup, result))));
        await WaitForModalToCloseAsync();
        return result.ConnectedSuccessfully;
    }

    public Task OpenSetupAssistantContactSupportAsync(InterfaceCommunicationType selectedCommunicationType, bool didConnectToAdapter) =>
        openForResultAsync<bool>("Setup.SetupAssistantContactSupportPage", selectedCommunicationType, didConnectToAdapter);

    /// <summary>
    /// Completes when the page appears next.
    /// </summary>
    private sealed class PageAppearingAwaiter : IPageAppearingAwaiter
    {
        /// <summary>
        /// One-shot: it completes at the first Appearing after construction, and later appearances
        /// change nothing.
        /// </summary>
        private readonly TaskCompletionSource appeared = new();

        public PageAppearingAwaiter(Page page)
        {
            void onAppearing(object? sender, EventArgs e)
            {
                // The handler removes itself, so the page keeps no reference to the awaiter after
                // the first appearance.
                page.Appearing -= onAppearing;
                appeared.TrySetResult();
            }
            page.Appearing += onAppearing;
        }

        public Task WaitAsync() => appeared.Task;
    }
}
