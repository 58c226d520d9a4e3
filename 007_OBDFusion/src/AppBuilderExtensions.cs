/*
 * Fills the MAUI app builder's dependency-injection container in three passes that CreateMauiApp
 * calls in order: shared services and platform setup first, then view models, then pages. Each
 * pass returns the builder so the calls can chain. A singleton gives one shared instance for the
 * app's lifetime, and a transient gives a new one on every resolve, so a transient view model or
 * page starts fresh on each navigation. Two factories set static properties as they run, so those
 * statics are only in place once their service has first been resolved. Several interfaces forward
 * to another registration so that both names hand out one instance.
 */
using Microsoft.Extensions.Options;
using Syncfusion.Maui.Toolkit.Hosting;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.Mvvm;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Enhanced;

using WelmeBex.Maui;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using OBDFusion.Pages.Monitors;
using OBDFusion.Pages.Settings;
using OBDFusion.Services;
using OBDFusion.ViewModels;
using WelmeBex.Mvvm.ViewModels.Diagnostics;
using WelmeBex.Mvvm.ViewModels.Enhanced;
using WelmeBex.Mvvm.ViewModels.Monitors;
using WelmeBex.Mvvm.ViewModels.Settings.Extras;
using WelmeBex.InAppPurchasing;
using WelmeBex.AppCore.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Dashboards.Management;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using OBDFusion.Pages.Dashboards;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Fuel;
using WelmeBex.Utilities.HybridEV;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Sync;
using WelmeBex.AppCore.Sync;

namespace OBDFusion;

internal static class AppBuilderExtensions
{
    public static MauiAppBuilder AddSharedServices(this MauiAppBuilder builder)
    {
        // Library-level setup comes first: Syncfusion controls, a handler override, version
        // tracking and the community toolkit's core, all chained on the same builder.
        builder
            .ConfigureSyncfusionControls()
            .ConfigureMauiHandlers(handlers =>
            {
                #pragma warning disable MAUI0001
                handlers.AddHandler<Microsoft.Maui.Controls.ProgressBar, Syncfusion.Maui.Toolkit.Handlers.LinearProgressIndicatorHandler>();
                #pragma warning restore MAUI0001
            })
            .ConfigureEssentials(essentials =>
            {
                // Turns on version tracking, which the VersionTracking.Default singleton
                // registered below reports from.
                essentials.UseVersionTracking();
            })
            .ConfigureFonts(fonts =>
            {
            })
            .UseMauiCommunityToolkitCore() // .UseMauiCommunityToolkitCore() for Community.Maui.Core
            ;

        // The Essentials defaults are registered through factories, so the container hands out
        // these existing static instances rather than constructing new ones.
        builder.Services.AddSingleton(_ => VersionTracking.Default);
        builder.Services.AddSingleton(_ => Email.Default);
        builder.Services.AddSingleton<IMessageLogService, MessageLogService>();
        builder.Services.AddSingleton<VehicleManagementBase, VehicleManagementService>();
        // VehicleManager.Create is passed as the factory that takes the IServiceProvider and
        // returns the instance for IVehicleManagementBase.
        builder.Services.AddSingleton(typeof(IVehicleManagementBase), VehicleManager.Create);
        // IVehicleManagementService resolves to the very same singleton by casting it, so both
        // interfaces share one object; if that instance did not implement the interface, the
        // resolve would throw InvalidCastException.
        builder.Services.AddSingleton(static serviceProvider => (IVehicleManagementService)serviceProvider.GetRequiredService<IVehicleManagementBase>());
        builder.Services.AddSingleton(typeof(IDashboardService), DashboardService.Create);
        builder.Services.AddSingleton<IActiveDownloadState, ActiveDownloadState>();
        builder.Services.AddSingleton<IEnhancedDiagnosticLicenseVerifier, OBDFusionLicenseVerifier>();
        builder.Services.AddSingleton<WelmeBex.Vehicles.Database.IVehicleMakeDatabaseHelper, VehicleMakeDatabaseHelper>();
        // The unit system provider is handed the service provider itself rather than individual
        // dependencies.
        builder.Services.AddSingleton<WelmeBex.OBD2.Units.IUnitSystemProvider>(static serviceProvider =>
    {
        return new WelmeBex.OBD2.Units.UnitSystemProvider(serviceProvider);
    });
        // One Preferences instance is shared; IDashboardPreferences further down forwards to it,
        // so both names see the same settings object.
        builder.Services.AddSingleton<Preferences>();
        builder.Services.AddSingleton<IDirectoryService, DirectoryService>();
        builder.Services.AddSingleton<IAppInformationService, AppInformationService>();
        builder.Services.AddSingleton<IFilePathService, FilePathService>();
        builder.Services.AddSingleton<IAnalyticsService, AnalyticsService>();
        builder.Services.AddSingleton<IMainThreadService, MainThreadService>();
        builder.Services.AddSingleton<WelmeBex.Utilities.Distance.IDistanceCalculator, WelmeBex.Utilities.Distance.DistanceCalculator>();
        builder.Services.AddSingleton<WelmeBex.Utilities.TripManagement.ITripManager, WelmeBex.Utilities.TripManagement.TripManager>();
        builder.Services.AddSingleton<IGeoLocationService, GeoLocationService>();
        builder.Services.AddSingleton<WelmeBex.OBD2.ScanTool>();
        builder.Services.AddSingleton<IClipboardService, ClipboardService>();
        builder.Services.AddSingleton<IDeviceDisplayService, DeviceDisplayService>();
        builder.Services.AddSingleton<INetworkConnectivityService, NetworkConnectivityService>();
        builder.Services.AddSingleton<IAppPlatformSettingsService, AppPlatformSettingsService>();
        builder.Services.AddSingleton<IApplicationLicenseValidator, ApplicationLicenseValidator>();
        builder.Services.AddSingleton<ILicenseService, LicenseService>();
        builder.Services.AddSingleton<IDeviceInformationService, DeviceInformationService>();
        builder.Services.AddSingleton<IDialogService, DialogService>();
        builder.Services.AddSingleton<IPermissionService, PermissionService>();
        builder.Services.AddSingleton<ICustomerSupportService, MauiCustomerSupportService>();
        builder.Services.AddSingleton<INavigationService, NavigationService>();
        builder.Services.AddSingleton<IErrorService, ErrorService>();
        builder.Services.AddSingleton<IScanToolHelperService, ScanToolHelperService>();
        builder.Services.AddSingleton<IInAppPurchaseDialogService, InAppPurchaseDialogService>();
        // The concrete InAppPurchaseService is built by a factory that first points the static
        // Alert.DialogService at the app's purchase dialog service, so the static is set before
        // the service's constructor runs; ActivatorUtilities fills the constructor's parameters
        // from the container.
        builder.Services.AddSingleton(static serviceProvider =>
        {
            // The purchases' alerts go through the app's dialogs.
            Alert.DialogService = serviceProvider.GetRequiredService<IInAppPurchaseDialogService>();
            return ActivatorUtilities.CreateInstance<InAppPurchaseService>(serviceProvider);
        });
        // The interface forwards to the concrete singleton above, so resolving either one first
        // runs that factory once, and both yield the same instance.
        builder.Services.AddSingleton<IInAppPurchaseService>(static serviceProvider => serviceProvider.GetRequiredService<InAppPurchaseService>());
        builder.Services.AddSingleton<IDashboardPreferences>(static serviceProvider => serviceProvider.GetRequiredService<Preferences>());
        builder.Services.AddSingleton<IPushButtonGaugeResponder, PushButtonGaugeResponder>();
        builder.Services.AddSingleton<WelmeBex.Utilities.OBD2.DiagnosticReportSequencer>();
        // Setting EnhancedVersionUnlockHelper.InAppPurchaseService resolves IInAppPurchaseService,
        // which can run the purchase factory above. The first resolve of this handler therefore
        // also sets Alert.DialogService if nothing had resolved the purchases yet.
        builder.Services.AddSingleton<WelmeBex.Utilities.Actions.IUserInitiatedActionHandler>(static serviceProvider =>
        {
            // The handler's unlock check reads the app's purchases.
            WelmeBex.Utilities.EnhancedVersionUnlockHelper.InAppPurchaseService = serviceProvider.GetRequiredService<IInAppPurchaseService>();
            return ActivatorUtilities.CreateInstance<WelmeBex.AppCore.Actions.UserInitiatedActionHandler>(serviceProvider);
        });
        // Map renderers are transient, so each resolve yields a new renderer, while the map
        // provider service stays a single instance.
        builder.Services.AddTransient<IMapProvider, OBDFusion.Maps.MapRenderer>();
        builder.Services.AddSingleton<IMapProviderService, OBDFusion.Maps.MapProviderService>();
        builder.Services.AddSingleton<IDashboardManager, DashboardManager>();
        // The dashboard page factory is a delegate registered as a service of its own, pointing at
        // MauiSingleDashboardPage.Create.
        builder.Services.AddSingleton<DashboardManager.DashboardPageFactory>(MauiSingleDashboardPage.Create);
        builder.Services.AddSingleton<ApplicationSettings>();
        builder.Services.AddSingleton<IPIDMonitorInitialization, PIDMonitorInitialization>();
        // Because there is a single PID monitor, the PIDs that App adds to its Options on the
        // first window activation are the list every consumer sees.
        builder.Services.AddSingleton<IPIDMonitor, PIDMonitor>();
        builder.Services.AddSingleton<WelmeBex.AppCore.Notifications.INotificationService, NotificationService>();
        builder.Services.AddSingleton<WelmeBex.AppCore.Alerts.IAlertNotifier, AlertNotifier>();
        // App resolves this monitor on the first window activation, and since singletons are only
        // built on first resolve, that is when it is created.
        builder.Services.AddSingleton<WelmeBex.AppCore.Alerts.IAlertMonitor, WelmeBex.AppCore.Alerts.AlertMonitor>();
        builder.Services.AddSingleton<WelmeBex.AppCore.PIDs.ILoggableItemSupportService, WelmeBex.AppCore.PIDs.LoggableItemSupportService>();
        builder.Services.AddSingleton<IPIDStatisticsCalculator, PIDStatisticsCalculator>();
        builder.Services.AddSingleton<IDistanceCalculator, DistanceCalculator>();
        builder.Services.AddSingleton<IFuelCalculator, FuelCalculator>();
        builder.Services.AddSingleton<IEVEnergyCalculator, EVEnergyCalculator>();
        builder.Services.AddSingleton<ILoggingManagerSettingsProvider, LoggingManagerSettingsProvider>();
        builder.Services.AddSingleton<LoggingManager>();
        builder.Services.AddSingleton<IDataLoggingManager, DataLoggingManager>();
        builder.Services.AddSingleton<IEnhancedDiagnosticService, EnhancedDiagnosticService>();
        // IGeoLocationService is registered a second time here. A single resolve returns this
        // later registration, and both registrations appear only when all of them are enumerated.
        builder.Services.AddSingleton<IGeoLocationService, GeoLocationService>();
        builder.Services.AddSingleton<ISensorManagerService, SensorManagerService>();
        builder.Services.AddSingleton<CloudSyncProvider, MauiDropboxSyncProvider>();
        builder.Services.AddSingleton<ICloudSyncService, CloudSyncService>();
        builder.Services.AddSingleton<ICarScreenService, CarScreenService>();
        builder.Services.AddSingleton<IAppLifecycleService, AppLifecycleService>();
        // The bootstrapper, launcher page manager and post-splash handler are the services App
        // uses at startup: the bootstrapper's initialization starts in App's constructor, and the
        // other two are used on the first window activation.
        builder.Services.AddSingleton<IBootstrapperService, BootstrapperService>();
        builder.Services.AddSingleton<LauncherPageManager, MauiLauncherPageManager>();
        builder.Services.AddSingleton<PostSplashNavigationHandler>();
        // IMessenger is the shared WeakReferenceMessenger.Default, so code that injects IMessenger
        // and code that uses the static default register on, and send through, one messenger. It
        // holds recipients weakly, so a registration does not by itself keep a recipient alive.
        builder.Services.AddSingleton<IMessenger>(static serviceProvider =>
        {
            return WeakReferenceMessenger.Default;
        });

        return builder;
    }

    /// <summary>
    /// View models that keep their state across navigations are singletons: the main page, trips,
    /// maps, playback, graphs and performance ones. The rest are transient and start fresh each
    /// time one is resolved.
    /// </summary>
    public static MauiAppBuilder AddViewModels(this MauiAppBuilder builder)
    {
        // App's constructor receives this view model, so it is created before any page is opened.
        builder.Services.AddSingleton<MauiMainPageViewModel>();
        // Anything that asks for the library's MainPageViewModel receives the app's
        // AppMainPageViewModel, as one shared instance.
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Main.MainPageViewModel, AppMainPageViewModel>();
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Trips.TripCollectionViewModel>();
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Trips.TripStatisticsViewModel>();
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Trips.TripMeterViewModel>();
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Maps.MapsViewModel>();
        builder.Services.AddTransient<TroubleCodesViewModel>();
        builder.Services.AddTransient<FreezeFrameViewModel>();
        builder.Services.AddTransient<PIDValuesViewModel>();
        builder.Services.AddTransient<IMReadinessViewModel>();
        builder.Services.AddTransient<OxygenSensorsViewModel>();
        builder.Services.AddTransient<OnBoardMonitoringViewModel>();
        builder.Services.AddTransient<DiagnosticReportViewModel>();
        builder.Services.AddTransient<VehicleInformationViewModel>();
        builder.Services.AddTransient<DashboardViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Dashboards.Management.DashboardManagementViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.SettingsViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.InformationViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Support.ContactSupportInformationViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.Appearance.LayoutAppearanceViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.Appearance.NavigationAppearanceViewModel>();
        builder.Services.AddTransient<ExtrasCategoriesViewModel>();
        builder.Services.AddTransient<ExtrasCategoryViewModel>();
        builder.Services.AddTransient<ExtrasProductViewModel>();
        builder.Services.AddTransient<EnhancedFeatureViewerViewModel>();
        builder.Services.AddTransient<EnhancedNetworkViewerViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantAdapterSelectionViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantBluetoothPairingViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantUnitsViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantDashboardViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantContactSupportViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.Alerts.AlertsViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.Alerts.AlertsConfigurationViewModel>();
        // Playback is a singleton among transient log view models, so its state is kept while the
        // log pages around it are rebuilt.
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Logs.DataLogging.DataLoggingPlaybackViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Logs.LogFilesViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Logs.LogFileDetailsViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Logs.DataLogFileDetailsViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Logs.Graphing.EditGraphViewModel>();
        // The graphs list is shared, while the view models that edit and configure a graph are
        // created anew on each resolve.
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Logs.Graphing.GraphsViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Logs.Graphing.GraphConfigurationViewModel>();
        builder.Services.AddSingleton<WelmeBex.Mvvm.ViewModels.Performance.PerformanceViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.VehicleEditorViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.ManuallyAddVehicleViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.UserDefinedPidsViewModel>();
        builder.Services.AddTransient<WelmeBex.Mvvm.ViewModels.Settings.UserDefinedPidEditorViewModel>();
        return builder;
    }

    /// <summary>
    /// The pages the launcher opens, those that are in the app; any other page is registered here
    /// on a line of its own.
    /// </summary>
    public static MauiAppBuilder RegisterSharedPages(this MauiAppBuilder builder)
    {
        // Each launcher page name is mapped to its page type, and OfType<Type> drops the names for
        // which PageType gives null. For example, with three names and one null, two page types
        // are registered, each as a transient.
        foreach (Type pageType in MauiLauncherPageManager.PageNames.Select(MauiLauncherPageManager.PageType).OfType<Type>())
        {
            builder.Services.AddTransient(pageType);
        }
        // The main and flyout pages are transient, so each resolve builds a new page.
        builder.Services.AddTransient<OBDFusion.Pages.Main.MainPage>();
        builder.Services.AddTransient<OBDFusion.Pages.Main.MainFlyoutPage>();
        // The trips page's tabs.
        builder.Services.AddTransient<OBDFusion.Pages.Trips.TripCollectionPage>();
        builder.Services.AddTransient<OBDFusion.Pages.Trips.TripStatisticsPage>();
        builder.Services.AddTransient<OBDFusion.Pages.Trips.TripMeterPage>();

        // The settings' categories.
        builder.Services.AddTransient<GeneralPage>();
        builder.Services.AddTransient<UnitsPage>();
        builder.Services.AddTransient<LoggingSettingsPage>();
        builder.Services.AddTransient<AdvancedPage>();
        // The advanced settings' view model is registered beside its page, also as a transient, so
        // each resolve gets a new one.
        builder.Services.AddTransient<OBDFusion.PageModels.Settings.AdvancedViewModel>();
        builder.Services.AddTransient<HelpPage>();
        builder.Services.AddTransient<PreferencesPage>();
        builder.Services.AddTransient<CloudSettingsPage>();
        builder.Services.AddTransient<AboutPage>();
        builder.Services.AddTransient<InformationPage>();
        builder.Services.AddTransient<OBDFusion.Pages.Common.ContactSupportInformationPage>();
        builder.Services.AddTransient<OBDFusion.Pages.Settings.Appearance.AppearancePage>();
        builder.Services.AddTransient<OBDFusion.Pages.Settings.Appearance.LayoutAppearancePage>();
        builder.Services.AddTransient<OBDFusion.Pages.Settings.Appearance.NavigationAppearancePage>();

        // The adapter's settings and connecting.
        builder.Services.AddTransient<OBDFusion.Pages.Settings.CommunicationsPage>();

        // The monitors' tabs.
        builder.Services.AddTransient<IMReadinessPage>();
        builder.Services.AddTransient<OxygenSensorsPage>();
        builder.Services.AddTransient<OnBoardMonitoringPage>();
        builder.Services.AddTransient<VehicleInformationPage>();

        // The alerts' pages.
        builder.Services.AddTransient<OBDFusion.Pages.Settings.Alerts.AlertsPage>();
        builder.Services.AddTransient<OBDFusion.Pages.Settings.Alerts.AlertsConfigurationPage>();
        // The vehicles' and user-defined PIDs' pages that the settings open.
        builder.Services.AddTransient<VehicleEditorPage>();
        builder.Services.AddTransient<UserDefinedPidsPage>();
        // The graphs' configuration, which the graphs' menu opens.
        builder.Services.AddTransient<OBDFusion.Pages.Logs.Graphing.GraphConfigurationPage>();
        return builder;
    }
}
