/*
 * Starts the app's services in a fixed order and keeps going when a step fails. Each step runs
 * inside Run or RunAsync, which catch the exception, write it to debug output, add it to
 * initializationErrors and pass it to the error service, so the next step still runs.
 * InitializeAsync first loads preferences, settings, the unit system, user PIDs and the vehicle
 * database. It then starts location, the CSV log index, the calculators and the PID monitor, then
 * the default dashboards, the sensor manager, cloud sync, enhanced diagnostics and lifecycle event
 * handling, and finally logs the time taken and the error count. A settings-import message reruns
 * the unit system, user PID and cloud sync steps with the same error handling.
 */
using System.Diagnostics;
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.Dashboards.Management;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Fuel;
using WelmeBex.Utilities.HybridEV;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Sync;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.InAppPurchasing;

namespace WelmeBex.AppCore.Services
{
    public partial class BootstrapperService : IBootstrapperService
    {
        private readonly WelmeBex.OBD2.ScanTool scantool;
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly WelmeBex.Utilities.Logging.LoggingManager loggingManager;
        private readonly WelmeBex.Utilities.Settings.Preferences preferences;
        private readonly WelmeBex.Utilities.Settings.ApplicationSettings applicationSettings;
        private readonly WelmeBex.Utilities.IPIDStatisticsCalculator pidStatisticsCalculator;
        private readonly WelmeBex.Utilities.IPIDMonitor pidMonitor;
        private readonly WelmeBex.Utilities.Fuel.IFuelCalculator fuelCalculator;
        private readonly WelmeBex.Utilities.HybridEV.IEVEnergyCalculator evEnergyCalculator;
        private readonly WelmeBex.Utilities.Distance.IDistanceCalculator distanceCalculator;
        private readonly WelmeBex.Utilities.Services.IDirectoryService directoryService;
        private readonly WelmeBex.Utilities.Services.IFilePathService filePathService;
        private readonly IEnhancedDiagnosticService enhancedDiagnosticService;
        private readonly IErrorService errorService;
        private readonly WelmeBex.Utilities.Services.IAppInformationService appInformationService;
        private readonly IDashboardService dashboardService;
        private readonly WelmeBex.Utilities.Services.IGeoLocationService geoLocationService;
        private readonly ISensorManagerService sensorManagerService;
        private readonly WelmeBex.InAppPurchasing.IInAppPurchaseService inAppPurchaseService;
        private readonly WelmeBex.Utilities.Sync.ICloudSyncService cloudSyncService;
        private readonly WelmeBex.Utilities.Services.IAnalyticsService analyticsService;
        private readonly IAppLifecycleService appLifecycleService;
        /// <summary>
        /// Holds every exception caught by Run or RunAsync, in the order they were caught. Only its
        /// count is read, by LogInitializationResults, so it is the record of how many steps
        /// failed.
        /// </summary>
        private readonly List<Exception> initializationErrors;
        private readonly ICarScreenService carScreenService;

        /// <summary>
        /// Set to true at the end of InitializeAsync even when steps recorded errors, and never set
        /// back to false.
        /// </summary>
        private bool isInitialized;
        public bool IsInitialized
        {
            get { return this.isInitialized; }
            private set { this.isInitialized = value; }
        }

        /// <summary>
        /// True from the first statement of InitializeAsync until after its last step, including
        /// while its awaits are pending.
        /// </summary>
        private bool isInitializing;
        public bool IsInitializing
        {
            get { return this.isInitializing; }
            private set { this.isInitializing = value; }
        }

        /// <summary>
        /// Stores the services for InitializeAsync to use and registers for settings-import
        /// messages. The registration is made here, so an import that arrives before
        /// InitializeAsync still triggers the reload.
        /// </summary>
        public BootstrapperService
        (
            WelmeBex.OBD2.ScanTool scantool,
            IVehicleManagementService vehicleManagementService,
            WelmeBex.Utilities.Logging.LoggingManager loggingManager,
            WelmeBex.Utilities.Settings.Preferences preferences,
            WelmeBex.Utilities.Settings.ApplicationSettings applicationSettings,
            WelmeBex.Utilities.IPIDStatisticsCalculator pidStatisticsCalculator,
            WelmeBex.Utilities.IPIDMonitor pidMonitor,
            WelmeBex.Utilities.Fuel.IFuelCalculator fuelCalculator,
            WelmeBex.Utilities.HybridEV.IEVEnergyCalculator evEnergyCalculator,
            WelmeBex.Utilities.Distance.IDistanceCalculator distanceCalculator,
            WelmeBex.Utilities.Services.IDirectoryService directoryService,
            WelmeBex.Utilities.Services.IFilePathService filePathService,
            IEnhancedDiagnosticService enhancedDiagnosticService,
            IErrorService errorService,
            WelmeBex.Utilities.Services.IAppInformationService appInformationService,
            IDashboardService dashboardService,
            WelmeBex.Utilities.Services.IGeoLocationService geoLocationService,
            ISensorManagerService sensorManagerService,
            WelmeBex.InAppPurchasing.IInAppPurchaseService inAppPurchaseService,
            WelmeBex.Utilities.Sync.ICloudSyncService cloudSyncService,
            WelmeBex.Utilities.Services.IAnalyticsService analyticsService,
            ICarScreenService carScreenService,
            IAppLifecycleService appLifecycleService
        )
        {
            this.scantool = scantool;
            this.vehicleManagementService = vehicleManagementService;
            this.loggingManager = loggingManager;
            this.preferences = preferences;
            this.applicationSettings = applicationSettings;
            this.pidStatisticsCalculator = pidStatisticsCalculator;
            this.pidMonitor = pidMonitor;
            this.fuelCalculator = fuelCalculator;
            this.evEnergyCalculator = evEnergyCalculator;
            this.distanceCalculator = distanceCalculator;
            this.directoryService = directoryService;
            this.filePathService = filePathService;
            this.errorService = errorService;
            this.appInformationService = appInformationService;
            this.dashboardService = dashboardService;
            this.geoLocationService = geoLocationService;
            this.sensorManagerService = sensorManagerService;
            this.inAppPurchaseService = inAppPurchaseService;
            this.cloudSyncService = cloudSyncService;
            this.analyticsService = analyticsService;
            this.carScreenService = carScreenService;
            this.enhancedDiagnosticService = enhancedDiagnosticService;
            this.appLifecycleService = appLifecycleService;

            // Starts empty; the list grows for the whole life of the service, including errors
            // from settings-import reloads.
            this.initializationErrors = [];

            // Settings imported bring their unit system, user PIDs and cloud sign-ins in at once, as a start does.
            WeakReferenceMessenger.Default.Register<SettingsImportedMessage>(this, (_, _) =>
            {
                // Each reload gets its own Run, so a failure in the unit system still lets user
                // PIDs and cloud sync reload.
                this.Run(this.LoadUnitSystem);
                this.Run(this.LoadUserPIDs);
                this.Run(this.cloudSyncService.Initialize);
            });
        }

        /// <summary>
        /// Runs the action on the calling thread. Any exception is recorded and swallowed, so the
        /// caller always goes on to its next statement.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                this.handleInitializationError(ex);
            }
        }

        /// <summary>
        /// Sends each failure to three places: debug output, the error list that is counted at the
        /// end, and the error service for the user.
        /// </summary>
        private void handleInitializationError(Exception ex)
        {
            Debug.WriteLine(ex.FormatException());

            this.initializationErrors.Add(ex);

            this.errorService.NotifyError(ex);
        }

        /// <summary>
        /// Groups the startup work into three guarded blocks. A throw skips only the rest of its
        /// own block: if preferences fail to initialize, applicationSettings and the unit system
        /// are skipped, but user PIDs and the database still load.
        /// </summary>
        private async Task InitializeSettingsAndDatabasesAsync()
        {
            this.Run(() =>
            {
                this.preferences.Initialize();

                this.applicationSettings.Initialize();

                // Comes after preferences.Initialize in the same block because it reads
                // preferences.UnitSystem.
                this.LoadUnitSystem();
            });

            this.Run(() =>
            {
                this.LoadUserPIDs();
                // Loads the fast/slow PID priorities from the application data directory after the
                // user PIDs. Because it is in the same block, it is skipped if loading the user
                // PIDs throws.
                this.pidMonitor.FastOrSlowPIDs.Load(Path.Combine(this.filePathService.ApplicationDataDirectory, WelmeBex.Utilities.DataInitialization.PrioritiesFileName));
            });

            await this.RunAsync(async () =>
            {
                // The database directory is resolved from the package name, the same name that is
                // passed on to the vehicle management service below.
                var databaseDirectory = this.directoryService.GetDatabaseDirectory(this.appInformationService.PackageName);

                // Awaited before the vehicle database is initialized, so the packaged database is
                // installed before the vehicle management service starts on that directory.
                await this.filePathService.InstallBuildTimePackagedDatabaseAsync();

                await this.vehicleManagementService.InitializeAsync
                (
                    databaseDirectory,
                    this.appInformationService.PackageName
                );
            });
        }

        /// <summary>
        /// The units values are shown in: a custom system saved by the units page, else the preferred one.
        /// </summary>
        private void LoadUnitSystem()
        {
            string unitSystemPath = this.filePathService.UnitSystemConfigurationFilePath;
            // File.Exists decides the source. With no saved file, the preferred system is used as
            // is. With a saved file, it is loaded and the preferred system is passed along to
            // Load.
            this.scantool.Units.UnitSystem = File.Exists(unitSystemPath) ? WelmeBex.OBD2.Units.UnitSystem.Load(unitSystemPath, this.preferences.UnitSystem) : this.preferences.UnitSystem;
        }

        /// <summary>
        /// The user-defined PIDs of the UserPIDs folder, in place of those read before.
        /// </summary>
        private void LoadUserPIDs()
        {
            var userPidDirectory = Path.Combine(this.filePathService.ApplicationDataDirectory, "UserPIDs");
            // CreateDirectory does nothing when the folder exists and creates it on the first run,
            // so Initialize always gets a folder that exists.
            Directory.CreateDirectory(userPidDirectory);
            // Uninitializing first lets this method run again, for example after a settings
            // import, and reread the folder.
            WelmeBex.OBD2.Parameters.UserPIDManager.Uninitialize();
            WelmeBex.OBD2.Parameters.UserPIDManager.Initialize(userPidDirectory);
        }

        private void CreateImagesDirectory()
        {
            // Has its own Run, and InitializeAsync also calls it inside a Run. The inner Run
            // catches the exception, so a failure is recorded only once.
            this.Run(() =>
            {
                Directory.CreateDirectory
                (
                    Path.Combine(this.filePathService.ApplicationDataDirectory, "Images")
                );
            });
        }

        /// <summary>
        /// Awaits the manager's initialization without its own guard. InitializeAsync calls this
        /// method through RunAsync, so a failure there is recorded and all six default dashboards
        /// are skipped.
        /// </summary>
        private async Task InitializeDefaultDashboardsAsync()
        {
            // The dashboard manager follows the vehicles from the start: one added is linked to the
            // default dashboards, one deleted loses its links, whether Dashboards was opened or not.
            await this.dashboardService.InitializeAsync();

            // This reads the backend state flag. When the database is not initialized, none of the
            // default dashboards are created.
            if (this.dashboardService.IsDatabaseInitialized)
            {
                // Each default dashboard is created in its own RunAsync and awaited one after
                // another, so a failed one doesn't stop the ones after it. Each is given a
                // function that reads that dashboard's configuration from a vehicle.
                await this.RunAsync
                (
                    async () => await DashboardInitializer.InitializeDefaultDashboardAsync
                    (
                        this.vehicleManagementService,
                        this.dashboardService.Manager,
                        (Vehicle v) =>
                        {
                            return v.GetErgotecEcoDisplayConfiguration();
                        })
                );

                await this.RunAsync
                (
                    async () => await DashboardInitializer.InitializeLinkUltraShiftDashboardAsync
                    (
                        this.vehicleManagementService,
                        this.dashboardService.Manager,
                        (Vehicle v) =>
                        {
                            return v.GetLinkUltraShiftDisplayConfiguration();
                        }
                    )
                );

                await this.RunAsync
                (
                    async () => await DashboardInitializer.InitializeCarMetricsDashboardAsync
                    (
                        this.vehicleManagementService,
                        this.dashboardService.Manager,
                        (Vehicle v) =>
                        {
                            return v.GetCarMetricsConfiguration();
                        })
                );

                // Only the diagnosis dashboard also receives the preferences.
                await this.RunAsync
                (
                    async () => await DashboardInitializer.InitializeDiagnosisDashboardAsync
                    (
                        this.vehicleManagementService,
                        this.dashboardService.Manager,
                        this.preferences,
                        (Vehicle v) =>
                        {
                            return v.GetDiagnosisGraphicsConfiguration();
                        })
                );

                await this.RunAsync
                (
                    async () => await DashboardInitializer.InitializeShiftLightsDashboardAsync
                    (
                        this.vehicleManagementService,
                        this.dashboardService.Manager,
                        (Vehicle v) =>
                        {
                            return v.GetShiftLightsConfiguration();
                        })
                );

                await this.RunAsync
                (
                    async () => await DashboardInitializer.InitializeLinkUltraShiftIndicatorsDashboardAsync
                    (
                        this.vehicleManagementService,
                        this.dashboardService.Manager,
                        (Vehicle v) =>
                        {
                            return v.GetLinkUltraShiftIndicatorsConfiguration();
                        })
                );
            }
        }

        /// <summary>
        /// Awaits a task that the caller has already started, so its synchronous part has already
        /// run. ConfigureAwait(false) means the code after the await doesn't return to the captured
        /// context. A faulted task is recorded and not rethrown.
        /// </summary>
        private async Task RunAsync(Task task)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                this.handleInitializationError(ex);
            }
        }

        private async Task RunAsync(Func<Task> action)
        {
            // Every caller here passes an async lambda, whose exceptions go into the returned task
            // and so reach the catch in the overload above.
            await this.RunAsync(action()).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the wall-clock time the whole sequence took. Because of ConfigureAwait(false),
        /// the steps after the first await may run on a thread-pool thread.
        /// </summary>
        public async Task<TimeSpan> InitializeAsync(CancellationToken cancellationToken = default)
        {
            this.IsInitializing = true;

            // One start time serves both the logged duration and the returned one. The two can
            // differ slightly, because each calls DateTime.Now at its own moment.
            DateTime startTime = DateTime.Now;

            // Awaited before any other step, so settings, unit system, user PIDs and the vehicle
            // database are all attempted before anything below starts.
            await this.InitializeSettingsAndDatabasesAsync().ConfigureAwait(false);

            this.Run(() =>
            {
                this.geoLocationService.Initialize();
            });

            this.Run(() =>
            {
                // Blocks this thread until the CSV log index has been read, so it is complete
                // before the calculators and PID monitor start.
                this.LoggingIndexInitializer();
            });

            this.Run(() =>
            {
                this.StartStatisticsCalculator();
            });

            this.Run(() =>
            {
                this.StartDistanceCalculator();
            });

            this.Run(() =>
            {
                this.StartFuelCalculator();
            });

            this.Run(() =>
            {
                this.StartEVEnergyCalculator();
            });

            this.Run(() =>
            {
                // The PID monitor starts after the statistics, distance, fuel and EV energy
                // calculators.
                this.StartPIDMonitor();
            });

            this.Run(() =>
            {
                this.ProcessCarPCDatabaseAndSettingsUpgradesIfNecessary();
            });

            this.Run(() =>
            {
                CreateImagesDirectory();
            });

            await this.RunAsync(async () => await InitializeDefaultDashboardsAsync()).ConfigureAwait(false);

            /* Sensor manager is started after dashboard initialization */
            this.Run(() =>
            {
                this.sensorManagerService.Initialize();
            });

            this.Run(() =>
            {
                // The handler is attached after the first sensor manager initialization, so later
                // changes to resource availability initialize the sensor manager again.
                this.applicationSettings.ResourceAvailabilityChanged += this.applicationSettings_ResourceAvailabilityChanged;
            });

            this.Run(() =>
            {
                this.cloudSyncService.Initialize();
            });

            this.Run(() =>
            {
                this.enhancedDiagnosticService.Initialize();
            });

            this.Run(() =>
            {
                // Lifecycle messages and connection events are handled only from this point, after
                // logging, the PID monitor and location have been set up.
                this.appLifecycleService.StartHandlingEvents();
            });

            this.Run(() =>
            {
                // Logs within a Run, so even a failed debug write can't keep the flags below from
                // being set.
                this.LogInitializationResults(startTime);
            });

            // Set whatever errors were recorded. Callers must look at the error service, not this
            // flag, to learn about failures.
            IsInitialized = true;
            IsInitializing = false;

            return DateTime.Now - startTime;
        }

        private void applicationSettings_ResourceAvailabilityChanged(object sender, EventArgs e)
        {
            // Not wrapped in Run, so an exception here goes back to whoever raised the event and
            // is not added to initializationErrors.
            this.sensorManagerService.Initialize();
        }

        /// <summary>
        /// Reads the index of the stored CSV logs.
        /// </summary>
        private void LoggingIndexInitializer() => this.loggingManager.RefreshCsvLogFilesAsync().GetAwaiter().GetResult();

        /// <summary>
        /// Each Start is called once, from its own Run in InitializeAsync.
        /// </summary>
        private void StartStatisticsCalculator() => this.pidStatisticsCalculator.Start();

        private void StartDistanceCalculator() => this.distanceCalculator.Start();

        private void StartFuelCalculator() => this.fuelCalculator.Start();

        private void StartEVEnergyCalculator() => this.evEnergyCalculator.Start();

        private void StartPIDMonitor() => this.pidMonitor.Start();

        /// <summary>
        /// The app's data here was never written by an older version, so there is nothing to upgrade.
        /// </summary>
        private void ProcessCarPCDatabaseAndSettingsUpgradesIfNecessary()
        {
        }

        /// <summary>
        /// For example, two failed steps log "Initialized in 00:00:01.2 with 2 error(s)".
        /// </summary>
        private void LogInitializationResults(DateTime startTime) =>
            Debug.WriteLine($"Initialized in {DateTime.Now - startTime} with {this.initializationErrors.Count} error(s)");
    }
}
