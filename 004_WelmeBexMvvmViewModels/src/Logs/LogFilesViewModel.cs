using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.ViewModels.Logs.DataLogging;
using WelmeBex.OBD2;
using WelmeBex.Resources.Resx;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Playback;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.VehicleManagement;
using System.ComponentModel;

namespace WelmeBex.Mvvm.ViewModels.Logs
{
    public partial class LogFilesViewModel : ObservableViewModel, ILifecycleResponder
    {
        #region Member Declaration
        private readonly DataLoggingPlaybackViewModel playbackViewModel;
        private readonly ScanTool scanTool;
        private readonly IPIDMonitor pidMonitor;
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly LoggingManager loggingManager;
        private readonly IDataLoggingManager dataLoggingManager;
        private readonly IDialogService dialogService;
        private readonly INavigationService navigationService;
        private readonly IDirectoryService directoryService;
        private readonly IErrorService errorService;
        private readonly IMainThreadService mainThreadService;

        private bool isDisplayingSubpage = false;
        private bool isRefreshing = false;
        private string title;
        private bool isLoading;
        private readonly ObservableRangeCollection<ILogFileRow> logFiles;
        private string emptyText;
        private LogFileType logFileType;
        #endregion Member Declaration

        #region Constructors
        public LogFilesViewModel
            (
                DataLoggingPlaybackViewModel playbackViewModel,
                ScanTool scanTool,
                IPIDMonitor pidMonitor,
                IVehicleManagementService vehicleManagementService,
                LoggingManager loggingManager,
                IDataLoggingManager dataLoggingManager,
                IDialogService dialogService,
                INavigationService navigationService,
                IDirectoryService directoryService,
                IErrorService errorService,
                IMainThreadService mainThreadService
            )
        {
            this.playbackViewModel = playbackViewModel;
            this.scanTool = scanTool;
            this.pidMonitor = pidMonitor;
            this.vehicleManagementService = vehicleManagementService;
            this.loggingManager = loggingManager;
            this.dialogService = dialogService;
            this.navigationService = navigationService;
            this.dataLoggingManager = dataLoggingManager;
            this.errorService = errorService;
            this.mainThreadService = mainThreadService;
            this.directoryService = directoryService;
            ErrorService = errorService;

            vehicleManagementService.ActiveVehicleChanged += VehicleManagementService_ActiveVehicleChanged;
            // Either logging manager changing state re-evaluates every start/stop command and its
            // Can... property together, because the CSV and data pairs also depend on the shared
            // connection state.
            loggingManager.IsLoggingCsvChanged += (_, _) => notifyStartLoggingCanExecuteChanged();
            dataLoggingManager.IsLoggingChanged += (_, _) => notifyStartLoggingCanExecuteChanged();
            playbackViewModel.PropertyChanged += PlaybackViewModelOnPropertyChanged;
            playbackViewModel.RecordedPlaybackChanged += PlaybackOnRecordedPlaybackChanged;

            LogFiles = new ObservableRangeCollection<ILogFileRow>();
            // The field and the property are the same collection instance, so changes through
            // either are visible to the bound view.
            logFiles = LogFiles;
            Title = Strings.LogFilesViewModel_Title;
            EmptyText = Strings.DataLogging_Files_GetAllLogsButton_Text;

            IsLoading = true;
            // CSV logs are listed when the PID monitor has a valid session, recorded data
            // otherwise. The handler at the end of the constructor keeps this choice in step with
            // later session changes.
            logFileType = pidMonitor.IsSessionValid
                ? LogFileType.CSV
                : LogFileType.RecordedData;

            pidMonitor.SessionStateChanged += (_, _) =>
            {
                // This only updates the field. The list is not reloaded until the next refresh or
                // a type selection.
                logFileType = pidMonitor.IsSessionValid
                    ? LogFileType.CSV
                    : LogFileType.RecordedData;
            };
        }
        #endregion Constructors

        #region Properties
        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }

        public string Title
        {
            get => title;
            private set => SetProperty(ref title, value);
        }

        public bool IsLoading
        {
            get => isLoading;
            private set => SetProperty(ref isLoading, value);
        }

        public bool CanStartStopCsvLoggingManually => scanTool.HasActiveConnection;

        public bool CanStartCsvLoggingManually => !loggingManager.IsLoggingCsv && scanTool.HasActiveConnection;

        public bool CanStopCsvLoggingManually => loggingManager.IsLoggingCsv && scanTool.HasActiveConnection;

        /// <summary>
        /// A non-null ManualLoggingVehicleID means a manual data logging session already exists, so
        /// the combined start/stop entry is disabled until it ends.
        /// </summary>
        public bool CanStartStopDataLoggingManually => scanTool.HasActiveConnection &&
                                                       dataLoggingManager.ManualLoggingVehicleID == null;

        public bool CanStartDataLoggingManually => !dataLoggingManager.IsLogging &&
                                                   scanTool.HasActiveConnection &&
                                                   dataLoggingManager.ManualLoggingVehicleID == null;

        public bool CanStopDataLoggingManually => dataLoggingManager.IsLogging && scanTool.HasActiveConnection;

        public bool CanDeleteAllLogFiles => logFiles.Any();
        public ObservableRangeCollection<ILogFileRow> LogFiles { get; }

        public string EmptyText
        {
            get => emptyText;
            private set => SetProperty(ref emptyText, value);
        }

        public LogFileType SelectedLogFileType
        {
            get => logFileType;
            set
            {
                logFileType = value;
                // The reload is started and not awaited, so the setter returns at once and any
                // exception from the load is not observed here.
                _ = GetLogFilesAsync();
            }
        }

        public IErrorService ErrorService { get; }

        /// <summary>
        /// Play is offered only when the command can run and no log file is already loaded into the
        /// playback view model.
        /// </summary>
        public bool CanPlay => PlayCommand.CanExecute(null) && playbackViewModel.LoadedLogFile == null;

        #endregion Properties

        #region Functions
        private void notifyStartLoggingCanExecuteChanged()
        {
            StartCsvLoggingCommand.NotifyCanExecuteChanged();
            StopCsvLoggingCommand.NotifyCanExecuteChanged();
            StartDataLoggingCommand.NotifyCanExecuteChanged();
            StopDataLoggingCommand.NotifyCanExecuteChanged();

            OnPropertyChanged(nameof(CanStartStopCsvLoggingManually));
            OnPropertyChanged(nameof(CanStartCsvLoggingManually));
            OnPropertyChanged(nameof(CanStopCsvLoggingManually));
            OnPropertyChanged(nameof(CanStartStopDataLoggingManually));
            OnPropertyChanged(nameof(CanStartDataLoggingManually));
            OnPropertyChanged(nameof(CanStopDataLoggingManually));
        }

        /// <summary>
        /// Event handlers must be async void, so every exception is caught here. One that escapes
        /// would be rethrown on the synchronization context instead of reaching the error service.
        /// </summary>
        private async void PlaybackOnRecordedPlaybackChanged(object sender, PlaybackStateEventArgs e)
        {
            try
            {
                await GetLogFilesAsync();
            }
            catch (Exception ex)
            {
                await errorService.ShowError(ex);
            }
        }

        /// <summary>
        /// Lists the CSV logs, or the recorded data logs, of every vehicle.
        /// </summary>
        private async Task GetLogFilesAsync()
        {
            IsLoading = true;
            ILogFileRow[] rows = [];
            if (logFileType == LogFileType.CSV)
            {
                await loggingManager.RefreshCsvLogFilesAsync();
                rows = loggingManager.CsvLogFiles.Select(csvLogDisplayItem => new LogFileRow(csvLogDisplayItem)).ToArray();
            }

            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                logFiles.ReplaceRange(rows);
                EmptyText = rows.Length == 0 ? Strings.DataLogging_Files_NoLogsStored_Text : Strings.DataLogging_Files_GetAllLogsButton_Text;
                IsLoading = false;
                IsRefreshing = false;
                OnPropertyChanged(nameof(CanDeleteAllLogFiles));
                DeleteAllRowsCommand.NotifyCanExecuteChanged();
            });
        }

        public Task OnPageAppearingAsync() => GetLogFilesAsync();

        public Task OnPageDisappearingAsync() => Task.CompletedTask;

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;

        private void PlaybackViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a LoadedLogFile change is forwarded, as it is the only playback property
            // CanPlay reads.
            if (e.PropertyName == nameof(DataLoggingPlaybackViewModel.LoadedLogFile))
                OnPropertyChanged(nameof(CanPlay));
        }

        /// <summary>
        /// The list is reloaded whenever the active vehicle changes. Errors are shown rather than
        /// allowed to escape the async void handler.
        /// </summary>
        private async void VehicleManagementService_ActiveVehicleChanged
            (
                object sender,
                VehicleEventArgs e
            )
        {
            try
            {
                await GetLogFilesAsync();
            }
            catch (Exception ex)
            {
                await errorService.ShowError(ex);
            }
        }

        [RelayCommand]
        private async Task PlayAsync(ILogFileRow row)
        {
            try
            {
                if (await dialogService.DisplayTwoButtonAlert(Strings.Dialog_Alert_Warning_Title, Strings.DataLogging_Subs_Playback_Dialog_ClearHistory, Strings.General_Yes, Strings.General_No))
                    await playbackViewModel.StartPlayback(row.FileName);
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }

        [RelayCommand]
        private async Task ShareAsync(ILogFileRow row)
        {
            try
            {
                await dialogService.DisplayFileShareDialog(row.Name, row.FileName);
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }

        [RelayCommand]
        private Task RefreshAsync() => GetLogFilesAsync();

        [RelayCommand]
        private async Task DisplayLogFileDetailsAsync(ILogFileRow row)
        {
            // Guards against a second tap opening another details page while one is still
            // converting or navigating. The flag is cleared in the outer finally on every path,
            // including early returns.
            if (isDisplayingSubpage)
                return;

            try
            {
                isDisplayingSubpage = true;

                try
                {
                    if (row is LogFileRow csvRow)
                        await navigationService.Log.OpenLogFileDetailsAsync(csvRow.CsvLogDisplayItem);
                }
                catch (Exception ex)
                {
                    await errorService.ShowError(ex);
                }
            }
            finally
            {
                isDisplayingSubpage = false;
            }
        }

        [RelayCommand(CanExecute = nameof(CanStartCsvLoggingManually))]
        private async Task StartCsvLoggingAsync()
        {
            try
            {
                // Without an active vehicle, the command does nothing.
                var vehicle = vehicleManagementService.ActiveVehicle;

                if (vehicle != null)
                {
                    await loggingManager.StartLoggingCsvAsync
                        (
                            new VehicleLog(vehicle),
                            pidMonitor.Options.SelectedPids.ToArray()
                        );
                }
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }

        [RelayCommand(CanExecute = nameof(CanStopCsvLoggingManually))]
        private async Task StopCsvLoggingAsync()
        {
            try
            {
                var vehicle = vehicleManagementService.ActiveVehicle;

                if (vehicle != null)
                {
                    // Stopping is skipped when no CSV file is currently open.
                    if (loggingManager.CurrentCsvFileName != null)
                        await loggingManager.StopLoggingCsvAsync(new VehicleLog(vehicle));
                }
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }

        [RelayCommand(CanExecute = nameof(CanStartDataLoggingManually))]
        private async Task StartDataLoggingAsync()
        {
            try
            {
                var vehicle = vehicleManagementService.ActiveVehicle;

                if (vehicle != null)
                {
                    await dataLoggingManager.BeginLoggingManualBackgroundLoggerAsync
                    (
                        new VehicleLog(vehicle),
                        pidMonitor.Options.SelectedPids.ToArray()
                    );

                    // Command states are refreshed right away instead of waiting for the manager's
                    // IsLoggingChanged event.
                    notifyStartLoggingCanExecuteChanged();
                }
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }

        [RelayCommand(CanExecute = nameof(CanStopDataLoggingManually))]
        private async Task StopDataLoggingAsync()
        {
            try
            {
                var vehicle = vehicleManagementService.ActiveVehicle;

                if (vehicle != null)
                    await dataLoggingManager.EndLoggingManualBackgroundLoggerAsync(new VehicleLog(vehicle));
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }

        [RelayCommand]
        private async Task ShowMenu()
        {
            // The menu is not shown if no vehicle log can be created for the active vehicle.
            if (!VehicleLog.TryCreate(vehicleManagementService.ActiveVehicle!, out var vehicleLog))
                return;

            // The menu is not shown at all while there is no adapter connection.
            if (!scanTool.HasActiveConnection)
                return;
            string startStopDataLogText = dataLoggingManager.IsLogging ? Strings.DataLogging_Menu_StopDataLogging : Strings.DataLogging_Menu_StartDataLogging;
            string startStopCsvLogText = loggingManager.IsLoggingCsv ? Strings.DataLogging_Menu_StopCsvLogging : Strings.DataLogging_Menu_StartCsvLogging;

            // Each entry's command is fixed at the moment the menu opens.
            var itemsToDisplay = new Dictionary<string, IAsyncRelayCommand>
            {
                [startStopDataLogText] = dataLoggingManager.IsLogging ? StopDataLoggingCommand : StartDataLoggingCommand,
                [startStopCsvLogText] = loggingManager.IsLoggingCsv ? StopCsvLoggingCommand : StartCsvLoggingCommand,
                [Strings.DataLogging_Menu_DeleteAllLogFiles] = DeleteAllRowsCommand,
            };

            var choice = await dialogService.DisplayActionSheet(Strings.DataLogging_Menu_Title, Strings.General_Cancel_Text, null, [.. itemsToDisplay.Keys]);
            if (choice is { WasButtonSelected: true } && itemsToDisplay.Values.ElementAt(choice.SelectedButtonIndex) is var command && command.CanExecute(null))
                await command.ExecuteAsync(null);
        }

        [RelayCommand]
        private async Task DeleteRowAsync(ILogFileRow row)
        {
            try
            {
                if (await dialogService.DisplayTwoButtonAlert(Strings.Dialog_Alert_Warning_Title, Strings.Dialog_Alert_DeleteConfirm_Message, Strings.General_Yes, Strings.General_No))
                {
                    // Rows are removed from the list only after the file deletion succeeds. If the
                    // deletion throws, the list is left unchanged.
                    await loggingManager.DeleteLogFileAsync(row.FileName);

                    // The collection is bound to the view, so it is changed on the main thread.
                    mainThreadService.BeginInvokeOnMainThread(() =>
                    {
                        logFiles.Remove(row);
                        OnPropertyChanged(nameof(CanDeleteAllLogFiles));

                        // Once the last row is gone, the empty text tells the user that no logs
                        // are stored.
                        if (!logFiles.Any())
                            EmptyText = Strings.DataLogging_Files_NoLogsStored_Text;
                    });
                }
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }

        [RelayCommand(CanExecute = nameof(CanDeleteAllLogFiles))]
        private async Task DeleteAllRows()
        {
            try
            {
                if (await dialogService.DisplayTwoButtonAlert(Strings.Dialog_Alert_Warning_Title, Strings.DataLogging_Menu_DeleteAllLogFilesConfirm_Message, Strings.General_Yes, Strings.General_No))
                {
                    // The list is cleared only after every file has been deleted without an
                    // exception.
                    await loggingManager.DeleteAllLogFilesAsync();

                    mainThreadService.BeginInvokeOnMainThread(() =>
                    {
                        logFiles.Clear();
                        OnPropertyChanged(nameof(CanDeleteAllLogFiles));
                    });
                }
            }
            catch (Exception ex) { await errorService.ShowError(ex); }
        }
        #endregion Functions
    }
}
