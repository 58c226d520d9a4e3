/*
 * Drives a map page that either follows the device's live location or replays a loaded CSV log as
 * a path coloured by one of its columns. The page lifecycle methods hook location updates and
 * reset the map to defaults taken from preferences. Menu commands open, close or restyle logs.
 * Play and Stop act on the log's playback object when a log is loaded, and otherwise start or
 * close a live trip through the trip manager. Playback state events set private Can* flags that
 * back the CanExecute of the generated relay commands, and notifyPlaybackCommandStatesChanged
 * pushes those changes to the UI. The renderer arrives later through SetRenderer, so drawing steps
 * check it before use.
 */
using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Maps;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.ECU;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Playback;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;

using System.Collections.Specialized;

namespace WelmeBex.Mvvm.ViewModels.Maps
{
    public partial class MapsViewModel : ObservableViewModel, ILifecycleResponder
    {
        #region Private Fields

        private readonly ScanTool scanTool;
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly Preferences preferences;
        private readonly LoggingManager loggingManager;
        private readonly ITripManager tripManager;
        private readonly IGeoLocationService geoLocationService;
        private readonly IDeviceDisplayService deviceDisplayService;        
        private readonly IDialogService dialogService;
        private readonly IErrorService errorService;
        private readonly IMainThreadService mainThreadService;
        /// <summary>
        /// Null until the view calls SetRenderer; Close and SelectMapType dereference it with '!',
        /// so a missing renderer surfaces as a logged exception in their catch blocks.
        /// </summary>
        private IMapRenderer? mapRenderer;
        /// <summary>
        /// Created lazily by Play for the loaded file and set to null again by Open and Close. Stop
        /// uses whether it is null to choose between ending a log replay and ending live
        /// monitoring.
        /// </summary>
        private CSVLogPlayback? playback;
        private IMapPin? playbackPin;
        private bool isLogFileLoadInProgress;
        private bool isTrafficEnabled;
        private bool isShowingUser;
        private bool displayColorPath;
        /// <summary>
        /// Backing store for the private ActiveLogFile property; null means no log is loaded, which
        /// is what IsDisplayingLogFile reports.
        /// </summary>
        private CSVLog? _activeLogFile;
        /// <summary>
        /// Names of the active log's data columns, rebuilt by displayLogFileOnMap each time the map
        /// is redrawn.
        /// </summary>
        private readonly ObservableRangeCollection<string> logItems;
        /// <summary>
        /// Column whose values colour the path and supply ActiveLogItemMinValue and
        /// ActiveLogItemMaxValue.
        /// </summary>
        private string? activeLogItem;
        private string playbackValue = string.Empty;
        private string playbackTime = string.Empty;
        /// <summary>
        /// Shown to the UI; set to 0 when playback pauses or stops and to 1 when a live trip
        /// starts.
        /// </summary>
        private int playbackSpeed;
        private bool canPlay;
        private bool canStop;
        private bool canPause;
        private bool canFastForward;
        private bool canRewind;
        private bool canStepForward;
        private bool canStepBack;

        #endregion

        #region Constructors
        /// <summary>
        /// Only stores the dependencies and creates the empty item list; location events are
        /// subscribed in OnPageAppearingAsync, not here.
        /// </summary>
        public MapsViewModel(ScanTool scanTool, 
                             IVehicleManagementService vehicleManagementService, 
                             Preferences preferences,
                             LoggingManager loggingManager,
                             ITripManager tripManager,
                             IGeoLocationService geoLocationService,
                             IDeviceDisplayService deviceDisplayService,
                             IDialogService dialogService,
                             IErrorService errorService,
                             IMainThreadService mainThreadService)
        {
            this.geoLocationService = geoLocationService;
            this.scanTool = scanTool;
            this.vehicleManagementService = vehicleManagementService;
            this.preferences = preferences;
            this.loggingManager = loggingManager;
            this.tripManager = tripManager;
            this.deviceDisplayService = deviceDisplayService;
            this.dialogService = dialogService;
            this.errorService = errorService;
            this.mainThreadService = mainThreadService;
            this.logItems = new ObservableRangeCollection<string>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The value is kept even when no renderer exists yet, but it is pushed only to a renderer
        /// present at that moment. SetRenderer does not replay it, so the renderer sees it on the
        /// next assignment, such as the one defaultMapMode makes.
        /// </summary>
        public bool IsTrafficEnabled
        {
            get => this.isTrafficEnabled;
            set 
            {
                this.isTrafficEnabled = value;

                if (this.mapRenderer != null)
                    this.mapRenderer.TrafficEnabled = value;
            }
        }

        public bool IsShowingUser
        {
            get => this.isShowingUser;
            set 
            {
                this.isShowingUser = value;

                if (this.mapRenderer != null)
                    this.mapRenderer.IsShowingUser = value;
            }
        }

        /// <summary>
        /// A real change redraws the log and then raises notices for every property that reads this
        /// flag or is refreshed by the redraw. The redraw is started without awaiting, so these
        /// notices can fire before drawing finishes.
        /// </summary>
        public bool DisplayColorPath 
        {
            get
            {
                return this.displayColorPath;
            }
            set 
            {
                if (this.displayColorPath != value)
                {
                    this.displayColorPath = value;

                    this.displayLogFileOnMapSafe();

                    this.OnPropertyChanged();
                    this.OnPropertyChanged("LogItems");
                    this.OnPropertyChanged("ActiveLogItem");
                    this.OnPropertyChanged("IsDisplayingLogFile");
                    this.OnPropertyChanged("DisplayColorBar");
                    this.OnPropertyChanged("ActiveLogItemMinValue");
                    this.OnPropertyChanged("ActiveLogItemMaxValue");
                }
            }
        }

        /// <summary>
        /// Has no field of its own, so its change notice comes from the DisplayColorPath setter.
        /// </summary>
        public bool DisplayColorBar 
        { 
            get
            {
                return this.displayColorPath;
            }
        }

        /// <summary>
        /// Gives 0 when no log is loaded; otherwise the log computes the minimum of the active
        /// column.
        /// </summary>
        public double ActiveLogItemMinValue 
        {
            get 
            {
                return this.ActiveLogFile?.Min(this.ActiveLogItem) ?? 0;
            }
        }

        public double ActiveLogItemMaxValue 
        {
            get 
            {
                return this.ActiveLogFile?.Max(this.ActiveLogItem) ?? 0;
            }
        }

        /// <summary>
        /// Setting this raises no change notice, so code that depends on it raises
        /// IsDisplayingLogFile and the min/max properties itself where it needs to.
        /// </summary>
        private CSVLog? ActiveLogFile 
        {
            set
            {
                this._activeLogFile = value;
            }
            get 
            {
                return this._activeLogFile;
            }
        }

        public bool IsDisplayingLogFile
        {
            get
            {
                return this.ActiveLogFile != null;
            }            
        }

        public ObservableRangeCollection<string> LogItems 
        {
            get 
            {
                return this.logItems;
            }
        }

        public string? ActiveLogItem
        {
            get
            {
                return this.activeLogItem;
            }
            set
            {
                // The old value is read first because SetProperty overwrites the field. The redraw
                // then runs only on a real change: choosing the column that is already active does
                // nothing more.
                var oldValue = this.ActiveLogItem;

                this.SetProperty(ref this.activeLogItem, value);

                if (oldValue != value)
                {
                    this.displayLogFileOnMapSafe();

                    this.OnPropertyChanged("ActiveLogItemMinValue");
                    this.OnPropertyChanged("ActiveLogItemMaxValue");
                }
            }
        }

        /// <summary>
        /// Its change is raised from the default branch of Playback_PlaybackStateChanged, once
        /// playback leaves the playing and paused states.
        /// </summary>
        public bool CanOpenLogFile
        {
            get { return !this.IsBusy; }
        }

        public string PlaybackValue 
        {
            get => this.playbackValue;
            set 
            {    
                this.SetProperty(ref this.playbackValue, value);
            }
        }

        public string PlaybackTime 
        {
            get => this.playbackTime;
            set { this.SetProperty(ref this.playbackTime, value); }
        }

        /// <summary>
        /// The setter is private; the value is read back from the playback object after fast
        /// forward and on each replayed frame.
        /// </summary>
        public int PlaybackSpeed 
        {
            get { return this.playbackSpeed; }
            private set { this.SetProperty(ref this.playbackSpeed, value); }
        }

        /// <summary>
        /// Private flags like this one back the CanExecute of the commands whose RelayCommand
        /// attribute names them. A change reaches bound controls only after
        /// notifyPlaybackCommandStatesChanged runs.
        /// </summary>
        private bool CanPlay
        {
            get => this.canPlay;
            set
            {
                this.SetProperty(ref this.canPlay, value);
            }
        }

        private bool CanStop
        {
            get => this.canStop;
            set
            {
                this.SetProperty(ref this.canStop, value);
            }
        }

        private bool CanPause
        {
            get
            {
                return this.canPause;
            }
            set
            {
                this.SetProperty(ref this.canPause, value);
            }
        }

        private bool CanFastForward
        {
            get => this.canFastForward;
            set
            {
                this.SetProperty(ref this.canFastForward, value);
            }
        }

        private bool CanRewind
        {
            get => this.canRewind;
            set
            {
                this.SetProperty(ref this.canRewind, value);
            }
        }

        private bool CanStepForward
        {
            get => this.canStepForward;
            set
            {
                this.SetProperty(ref this.canStepForward, value);
            }
        }

        private bool CanStepBack
        {
            get => this.canStepBack;
            set
            {
                this.SetProperty(ref this.canStepBack, value);
            }
        }

        /// <summary>
        /// Subscribes only when the service is a GeoLocationServiceBase, since that type carries
        /// the LocationChanged event. It then marks the map active, starts listening, and returns
        /// the task from defaultMapMode.
        /// </summary>
        public Task OnPageAppearingAsync()
        {
            if (this.geoLocationService is GeoLocationServiceBase locations)
                locations.LocationChanged += this.GeoLocationService_LocationChanged;
            this.geoLocationService.IsMapsActive = true;
            this.geoLocationService.StartListening();
            return this.defaultMapMode();
        }

        /// <summary>
        /// Removes the same handler that appearing adds, so showing the page again does not stack a
        /// second subscription.
        /// </summary>
        public Task OnPageDisappearingAsync()
        {
            if (this.geoLocationService is GeoLocationServiceBase locations)
                locations.LocationChanged -= this.GeoLocationService_LocationChanged;
            this.geoLocationService.IsMapsActive = false;
            this.geoLocationService.StopListening();
            return Task.CompletedTask;
        }

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;

        /// <summary>
        /// Each step doubles the playback speed.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanFastForward))]
        private void FastForward()
        {
            // The playback object turns the doubled ratio into its own PlaybackSpeed, which is
            // copied to the UI. Fast forward switches off once that reported speed reaches 10 or
            // more.
            if (this.playback != null)
            {
                this.playback.SpeedRatio *= 2;
                this.PlaybackSpeed = (int)this.playback.PlaybackSpeed;
                this.CanFastForward = this.playback.PlaybackSpeed < 10;
                this.notifyPlaybackCommandStatesChanged();
            }
        }

        /// <summary>
        /// Plays the log again from its start.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanRewind))]
        private void Rewind()
        {
            // Both calls do nothing when no playback object exists yet.
            this.playback?.Stop();
            this.playback?.Play();
        }

        /// <summary>
        /// Step moves by PlaybackStepRows rows; StepBack passes the same count negated.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanStepForward))]
        private void StepForward() => this.playback?.Step(PlaybackStepRows);

        [RelayCommand(CanExecute = nameof(CanStepBack))]
        private void StepBack() => this.playback?.Step(-PlaybackStepRows);

        /// <summary>
        /// The rows of the log a step moves, about ten seconds.
        /// </summary>
        private const int PlaybackStepRows = 10;

        /// <summary>
        /// All flags are cleared at once. A Paused state event then re-enables only Play through
        /// Playback_PlaybackStateChanged.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanPause))]
        private void Pause()
        {
            this.playback?.Pause();
            this.resetPlaybackStates();
        }        
        #endregion

        #region Private Methods

        /// <summary>
        /// Switches all seven flags off and then notifies once, so every command re-queries
        /// CanExecute a single time.
        /// </summary>
        private void resetPlaybackStates()
        {
            this.CanPlay = false;
            this.CanStop = false;
            this.CanPause = false;
            this.CanFastForward = false;
            this.CanRewind = false;
            this.CanStepForward = false;
            this.CanStepBack = false;

            this.notifyPlaybackCommandStatesChanged();
        }

        /// <summary>
        /// These command properties are generated from the RelayCommand methods.
        /// NotifyCanExecuteChanged makes bound controls re-read the Can* flags.
        /// </summary>
        private void notifyPlaybackCommandStatesChanged()
        {
            this.PlayCommand.NotifyCanExecuteChanged();
            this.StopCommand.NotifyCanExecuteChanged();
            this.PauseCommand.NotifyCanExecuteChanged();
            this.FastForwardCommand.NotifyCanExecuteChanged();
            this.RewindCommand.NotifyCanExecuteChanged();
            this.StepForwardCommand.NotifyCanExecuteChanged();
            this.StepBackCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Is async void so property setters can start a redraw without awaiting it. Every
        /// exception is caught here because one escaping an async void method cannot be observed by
        /// a caller; cancellation and disposal are ignored and anything else is logged.
        /// </summary>
        private async void displayLogFileOnMapSafe()
        {
            try
            {
                await this.displayLogFileOnMap();
            }
            catch (OperationCanceledException)
            {
                // Operation was canceled, this is an expected scenario.
            }
            catch (ObjectDisposedException)
            {
                // CancellationTokenSource was disposed, this can happen legitimately during view disposal
                // Don't report this as an error - it's an expected cleanup scenario
            }
            catch (Exception ex)
            {
                this.errorService.LogError(ex, "Failed to display log file on map.");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only stores the renderer; traffic, user-dot and path state reach it on the next setter
        /// call or defaultMapMode.
        /// </summary>
        public void SetRenderer(IMapRenderer renderer)
        {
            this.mapRenderer = renderer;
        }

        /// <summary>
        /// Moves the map to the fix and turns the user marker to the GPS heading; both calls are
        /// skipped while no renderer is set.
        /// </summary>
        private void setCurrentLocation(Location location)
        {
            this.mapRenderer?.SetPosition(location.LatLon, true);
            this.mapRenderer?.SetUserHeading(location.GpsHeading);
        }

        /// <summary>
        /// Paused clears all flags and then allows only Play. Playing enables Stop, Pause and both
        /// steps, and enables fast forward only below speed 10. Any other state clears every flag
        /// and makes the view re-read CanOpenLogFile.
        /// </summary>
        private void Playback_PlaybackStateChanged(object? sender, PlaybackStateEventArgs e)
        {
            switch (e.PlaybackState)
            {
                case PlaybackState.Paused:
                    {
                        this.PlaybackSpeed = 0;

                        this.resetPlaybackStates();

                        this.CanPlay = true;
                    }
                    break;
                case PlaybackState.Playing:
                    {
                        this.CanStop = true;
                        this.CanPause = this.CanStepBack = this.CanStepForward = true;
                        // The null-conditional comparison is false when no playback exists, so
                        // fast forward stays off in that case.
                        this.CanFastForward = this.playback?.PlaybackSpeed < 10;

                        this.notifyPlaybackCommandStatesChanged();
                    }
                    break;
                default:
                    {
                        this.PlaybackSpeed = 0;
                        
                        this.resetPlaybackStates();
                        
                        this.OnPropertyChanged("CanOpenLogFile");
                    }
                    break;
            }
        }

        private void GeoLocationService_LocationChanged(object? sender, LocationEventArgs e)
        {
            this.setCurrentLocation(e.Location);
        }
        #endregion

        #region Commands

        /// <summary>
        /// The chosen button index selects from an array in the same order as the buttons: 0 opens
        /// a log, 1 changes the map type, 2 closes. Cancelling leaves WasButtonSelected false, so
        /// no command runs.
        /// </summary>
        [RelayCommand]
        private async Task ShowMenu() 
        {
            // The map's menu: open a log, choose the map type, or close.
            var result = await this.dialogService.DisplayActionSheet(AppResources.MapsMenu_Title, AppResources.UI_Cancel, null, AppResources.MapsMenu_Open, AppResources.MapsMenu_MapType, AppResources.MapsMenu_Close);
            var command = result.WasButtonSelected ? new[] { this.OpenCommand, this.SelectMapTypeCommand, this.CloseCommand }[result.SelectedButtonIndex] : null;
            if (command != null)
                await command.ExecuteAsync(null);
        }

        [RelayCommand]
        private async Task Open()
        {
            try
            {
                await this.loggingManager.RefreshCsvLogFilesAsync();
                // The log list is refreshed first so files written since the last look are
                // offered. Option carries the file path.
                var logfilePath = (await this.dialogService.DisplaySingleOptionSelector(AppResources.MapsMenu_Open, this.loggingManager.CsvLogFiles.Select(f => new SingleOptionItem(f.FileName, f.FilePath))))?.Option as string;

                // File.Exists returns false for null, so a cancelled selector ends the command
                // here too.
                if (!System.IO.File.Exists(logfilePath)) return;

                var dialogResult = await this.dialogService.DisplayProgressDialog(AppResources.WindowMessage_LoadingLogFile);

                // A missing progress dialog aborts before any state is touched.
                if (dialogResult == null) return;

                // The playback of a file loaded before goes with it, so Play plays the new file.
                this.playback?.Stop();
                this.playback = null;

                (this.ActiveLogFile, _) = await System.Threading.Tasks.Task.Run(async delegate 
                {
                    return (await CSVLog.FromLogFile(logfilePath, progress => dialogResult.UpdateStatus($"{AppResources.WindowMessage_LoadingLogFile} {progress:P0}")), logfilePath);
                });         
                
                await dialogResult.CloseAsync();
            }
            catch (Exception ex)
            {
                // Clearing the log here keeps a failed load from being treated as loaded.
                this.ActiveLogFile = null;

                this.errorService.LogError(ex, "Unable to open log file.");
            }
        }

        /// <summary>
        /// With no log loaded, Close turns traffic back on and asks the view to re-read its
        /// preferred view. With a log loaded and the user confirming, it stops and drops the
        /// playback, clears the path, unloads the log and resets the item list. If the user
        /// declines, the log stays loaded and the map defaults are not reapplied.
        /// </summary>
        [RelayCommand]
        private async Task Close()
        {
            try 
            {
                if (this.ActiveLogFile == null)
                {
                    this.IsTrafficEnabled = true;

                    this.OnPropertyChanged("PreferredMonitoringAppView");
                }
                else 
                {
                    bool confirmed = await this.dialogService.DisplayTwoButtonAlert(AppResources.Confirmation_Title, AppResources.MapsViewModel_UnloadFile_Message, AppResources.UI_OK, AppResources.UI_Cancel);

                    if (confirmed)
                    {
                        if (this.playback != null)
                            this.playback.Stop();
                        // The playback goes with its file, so Play and Stop then act on what comes next.
                        this.playback = null;

                        await this.mapRenderer!.ClearPath();

                        this.ActiveLogFile = null;

                        this.LogItems.Clear();
                        // Going through the property starts a redraw; that redraw clears the map
                        // and returns early because the log is already null.
                        this.ActiveLogItem = null;

                        this.OnPropertyChanged("PreferredMonitoringAppView");
                    }
                }                

                if (!this.IsDisplayingLogFile)
                {
                    await this.defaultMapMode();
                }
            }
            catch (Exception ex)
            {
                this.errorService.LogError(ex, "Unable to close log file.");
            }            
        }

        [RelayCommand]
        private async Task SelectMapType()
        {
            try 
            {
                // A missing renderer throws here and is logged by the catch below.
                var currentMode = this.mapRenderer!.MapDisplayMode;

                // One option is offered for each MapDisplayMode value. The 'as' cast yields null
                // when the selector is cancelled, so nothing changes.
                var result = await this.dialogService.DisplaySingleOptionSelector(
                    AppResources.TripLogViewModel_TrackColors_Title,
                    Enum.GetValues<MapDisplayMode>().Select(s => new ValueSingleOptionItem<MapDisplayMode>(s.GetMapTypeName(), s)).ToList()) as ValueSingleOptionItem<MapDisplayMode>;

                if (result != null)
                {
                    // The choice goes to both the renderer and the preferences, so defaultMapMode
                    // keeps it later.
                    this.mapRenderer.MapDisplayMode = preferences.MapDisplayMode = result.Value;

                    this.OnPropertyChanged("PreferredMonitoringAppView");
                }
            }
            catch (Exception ex)
            {
                this.errorService.LogError(ex, "Unable to change map display mode.");
            }
        }

        /// <summary>
        /// With a log loaded, Play replays it; an empty log is rejected with an alert. Without a
        /// log, it starts a live trip for the first active vehicle, turns traffic off and marks the
        /// trip in progress.
        /// </summary>
        [RelayCommand]
        private async Task Play()
        {
            try
            {
                if (this.ActiveLogFile != null)
                {
                    if (this.ActiveLogFile.Count <= 0)
                    {
                        await this.dialogService.DisplayOKAlert(AppResources.Title_NotAvailable, AppResources.InvalidLogFile_Message);

                        return;
                    }

                    // One playback object is created per loaded file and reused. Handlers are
                    // attached only once, so they never double up.
                    if (this.playback == null)
                    {
                        this.playback = new CSVLogPlayback(this.ActiveLogFile);

                        this.playback.PlaybackStateChanged += this.Playback_PlaybackStateChanged;
                        this.playback.PlaybackFrameProcessed += Playback_PlaybackFrameProcessed;
                    }

                    // The ratio is reset on every Play, so a fast-forwarded replay resumes at
                    // normal speed.
                    this.playback.SpeedRatio = 1;

                    this.playback.Play();
                }
                else 
                {
                    var vehicles = this.vehicleManagementService.GetVehicles();
                    var vehicle = vehicles.FirstOrDefault(v => v.IsActive);

                    if (vehicle == null)
                    {
                        await this.dialogService.DisplayOKAlert(AppResources.Unable_Title, AppResources.Message_NoVehicles);
                        return;
                    }
                    
                    this.IsTrafficEnabled = false;

                    this.PlaybackSpeed = 1;

                    this.CanPlay = false;
                    this.CanPause = true;
                    this.CanStop = true;

                    this.tripManager.StartNewTrip(vehicle);

                    // Assumes StartNewTrip has set CurrentTrip; if it has not, the exception is
                    // logged by the catch.
                    this.tripManager.CurrentTrip!.TripState = TripState.InProgress;

                    this.PlaybackValue = AppResources.UI_TripInProgress;
                }
            }
            catch (Exception ex)
            {
                this.errorService.LogError(ex, "Play file error occurred.");
            }
        }

        /// <summary>
        /// When a playback exists, Stop halts it and clears the column choice but keeps the object,
        /// so Play reuses it. Otherwise it clears the flags and closes the current trip if there is
        /// one. Both paths end by restoring the map defaults.
        /// </summary>
        [RelayCommand]
        private async Task Stop()
        {
            try
            {
                // A playback object exists only while its file is loaded; otherwise Stop ends
                // live monitoring.
                if (this.playback != null)
                {
                    this.playback.Stop();
                    this.ActiveLogItem = null;
                    this.LogItems.Clear();

                    await this.defaultMapMode();
                }
                else 
                {
                    this.resetPlaybackStates();

                    if (this.tripManager.CurrentTrip != null)
                    {
                        this.tripManager.CurrentTrip.TripState = TripState.Closed;
                    }

                    await this.defaultMapMode();
                }
            }
            catch (Exception ex)
            {
                this.errorService.LogError(ex, "Stop playback error occurred.");
            }
        }

        /// <summary>
        /// Traffic follows the preference, and the user dot is hidden when UsePlayback is set. If
        /// the colour-path mode differs, its setter redraws; otherwise the log is redrawn directly,
        /// so either way one redraw is started. Failures are logged and not rethrown.
        /// </summary>
        private async Task defaultMapMode() 
        {
            try 
            {
                this.IsTrafficEnabled = this.preferences.ShowTrafficByDefault;
                this.IsShowingUser = !this.preferences.UsePlayback;
                
                bool display = this.preferences.DefaultTracklogDisplayMode == (int)TrackLogDisplayMode.ColorTrackLog;

                if (this.DisplayColorPath != display) 
                {
                    this.DisplayColorPath = display;
                }
                else
                {
                    await this.displayLogFileOnMap();
                }

                if (this.mapRenderer != null) 
                {
                    // FilteredRadius is scaled by KilometersPerMile for metric units, so a radius
                    // of 5 becomes 5 times that constant before zooming.
                    double distance = this.preferences.UnitSystem.IsMetric ? this.mapRenderer.FilteredRadius * UnitConverter.KilometersPerMile : this.mapRenderer.FilteredRadius;

                    await this.mapRenderer.CenterAndZoomOnMyLocation(distance);
                }
            } 
            catch (Exception ex)
            {
                this.errorService.LogError(ex, "Could not set default map mode.");
            }
        }

        /// <summary>
        /// Clears the path but keeps the user trail, then stops if no log is loaded. Otherwise it
        /// refills the column list, falls back to the first column when the choice is missing,
        /// builds one point per row, and draws them. Only cancellation and disposal are swallowed,
        /// so other errors reach the caller.
        /// </summary>
        private async Task displayLogFileOnMap()
        {
            try
            {
                await this.clearMap(false);

                if (this.ActiveLogFile is null) return;

                this.LogItems.Clear();

                var items = this.ActiveLogFile.DataItems;

                foreach (var item in items)
                {
                    this.LogItems.Add(item.Name);
                }

                if (this.ActiveLogItem == null || !this.LogItems.Contains(this.ActiveLogItem))
                {
                    // A file with no data items makes First() throw here. The field is set, not
                    // the property, whose setter would draw the map again within this drawing.
                    this.SetProperty(ref this.activeLogItem, items.First().Name, nameof(this.ActiveLogItem));
                }

                var locations = new List<LocationPoint>();

                this.ActiveLogFile.ForEach(delegate(OrderedDictionary item)
                {
                    // The OrderedDictionary indexer gives null for a missing key, so a row without
                    // coordinates falls back to 0.0. Parsing uses the current culture.
                    var latitude = double.Parse(item["Latitude"]?.ToString() ?? "0");
                    var longitude = double.Parse(item["Longitude"]?.ToString() ?? "0");
                    // Each point carries the active column's value and that column's maximum,
                    // which the log recomputes for every row.
                    locations.Add(new LocationPoint(new OBD2.ECU.LatLon(latitude, longitude), Convert.ToInt32(item[this.ActiveLogItem]), this.ActiveLogFile.Max(this.ActiveLogItem)));
                });

                // This exception is not caught in this method; displayLogFileOnMapSafe or
                // defaultMapMode logs it.
                var renderer = this.mapRenderer ?? throw new NullReferenceException();

                renderer.TrafficEnabled = false;

                if (this.DisplayColorPath)
                {
                    await renderer.DisplayColorPath(locations);
                }
                else
                {
                    await renderer.DisplayColorPath(locations);
                    await renderer.DisplayColorPath(new List<LocationPoint>());
                }

                this.OnPropertyChanged("ActiveLogItemMinValue");
                this.OnPropertyChanged("ActiveLogItemMaxValue");
            }
            catch (OperationCanceledException) 
            {
                // Operation was canceled, this is an expected scenario.
            }
            catch (ObjectDisposedException)
            {
                // CancellationTokenSource was disposed, this can happen legitimately during view disposal
                // Don't report this as an error - it's an expected cleanup scenario
            }
        }

        /// <summary>
        /// The map position is updated only when the renderer is a BasicMapRenderer, on that
        /// renderer's dispatcher. Points for the active column are then rebuilt, falling back to
        /// the Distance column, and the shown time is refreshed.
        /// </summary>
        void Playback_PlaybackFrameProcessed(object? sender, CSVDataPlaybackFrameEventArgs e)
        {
            if (this.mapRenderer != null)
            {
                (this.mapRenderer as BasicMapRenderer)?.Dispatcher.Dispatch(async delegate
                {
                    try
                    {
                        await this.mapRenderer.SetPosition(e.GpsLocation, false);

                        this.PlaybackSpeed = (int)(this.playback!.PlaybackSpeed);
                    } 
                    catch (Exception ex)
                    {
                        this.errorService.LogError(ex, "CSVLogPlayback.PlaybackFrameProcessed Error");
                    }
                });
            }
            
            if (this.ActiveLogFile != null)
            {
                var geoPoints = this.ActiveLogFile.CreateLocationPoints(this.ActiveLogItem ?? "Distance");

                // From the current row onward, any value below the current row's value is raised
                // to it. For values 3, 5 and 2 at row 1, row 2 becomes 5.
                for (var i = e.RowNo; i < geoPoints.Count; i++)
                {
                    if (geoPoints[i].LogItemValue < geoPoints[e.RowNo].LogItemValue)
                    {
                        geoPoints[i].LogItemValue = geoPoints[e.RowNo].LogItemValue;
                    }
                }

                // Treats each row as one second: row 3725 shows as 01:02:05.
                this.PlaybackTime = TimeSpan.FromSeconds(e.RowNo).ToString(@"hh\:mm\:ss");
            }
        }

        /// <summary>
        /// Errors are logged rather than thrown, so displayLogFileOnMap goes on to draw even if
        /// clearing failed. The user trail is cleared only when asked.
        /// </summary>
        private async Task clearMap(bool clearUserCircle) 
        {
            try 
            {
                if (this.mapRenderer != null)
                {
                    await this.mapRenderer!.ClearPath();

                    if (clearUserCircle)
                        await this.mapRenderer.ClearUserPath();
                }
            }
            catch (Exception ex)
            {
                this.errorService.LogError(ex, "Unable to clear map.");
            }
        }

        #endregion
    }
}
