/*
 * Lists stored log files, either CSV logs or recorded data logs, and lets the user play, share,
 * delete or open them, and start or stop CSV and manual data logging for the active vehicle. Every
 * reload goes through GetLogFilesAsync. It runs when the page appears, on the refresh command,
 * when the active vehicle or recorded playback changes, and when SelectedLogFileType is set. It
 * awaits the rows from the logging manager and then applies them through the main-thread service.
 * Command availability depends on the scan tool connection and the logging managers' flags, and is
 * raised again whenever those managers report a logging change. ShowMenu builds a three-item menu
 * from the current logging state.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.ViewModels.Logs.DataLogging;
using WelmeBex.OBD2;
using WelmeBex.Resources.Icons;
using WelmeBex.Resources.Resx;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Data;
using WelmeBex.Utilities.Logging.Playback;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.VehicleManagement;
using System.ComponentModel;

namespace WelmeBex.Mvvm.ViewModels.Logs
{
    public partial class LogFilesViewModel : ObservableViewModel, ILifecycleResponder
    {
        #region Member Declaration
        /// <summary>
        /// Playback view model whose LoadedLogFile drives CanPlay and whose recorded-playback
        /// changes trigger a reload.
        /// </summary>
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

        /// <summary>
        /// Re-entry guard for DisplayLogFileDetailsAsync, so a second tap while a conversion or
        /// navigation is running is ignored.
        /// </summary>
        private bool isDisplayingSubpage = false;
        private bool isRefreshing = false;
        private string title;
        private bool isLoading;
        /// <summary>
        /// Set to the same instance as LogFiles in the constructor, so the bound collection and
        /// internal updates work on one list.
        /// </summary>
        private readonly ObservableRangeCollection<ILogFileRow> logFiles;
        private string emptyText;
        /// <summary>
        /// Decides which row type GetLogFilesAsync loads. It is set from the PID monitor's session
        /// state or through SelectedLogFileType.
        /// </summary>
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
            // The public property holds the same error service as the private field.
            ErrorService = errorService;

            vehicleManagementService.ActiveVehicleChanged += VehicleManagementService_ActiveVehicleChanged;
            // A change in either logging manager's state re-evaluates all four logging commands
            // and the six Can... properties bound to them.
            loggingManager.IsLoggingCsvChanged += (_, _) => notifyStartLoggingCanExecuteChanged();
            dataLoggingManager.IsLoggingChanged += (_, _) => notifyStartLoggingCanExecuteChanged();
            playbackViewModel.PropertyChanged += PlaybackViewModelOnPropertyChanged;
            playbackViewModel.RecordedPlaybackChanged += PlaybackOnRecordedPlaybackChanged;

            LogFiles = new ObservableRangeCollection<ILogFileRow>();
            logFiles = LogFiles;
            Title = Strings.LogFilesViewModel_Title;
            // This is the initial empty-list text. A load that returns zero rows replaces it with
            // the no-logs text.
            EmptyText = Strings.DataLogging_Files_GetAllLogsButton_Text;

            // Stays true until the first GetLogFilesAsync finishes on the main thread.
            IsLoading = true;
            // A valid PID session selects CSV logs, otherwise recorded data logs.
            logFileType = pidMonitor.IsSessionValid
                ? LogFileType.CSV
                : LogFileType.RecordedData;

            // A session change overwrites the type, including one chosen through
            // SelectedLogFileType, but does not reload. The new type only takes effect on the next
            // load.
            pidMonitor.SessionStateChanged += (_, _) =>
            {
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
        /// Example: when connected with a manual logging vehicle ID set, this is false, and so is
        /// CanStartDataLoggingManually.
        /// </summary>
        public bool CanStartStopDataLoggingManually => scanTool.HasActiveConnection &&
                                                       dataLoggingManager.ManualLoggingVehicleID == null;

        public bool CanStartDataLoggingManually => !dataLoggingManager.IsLogging &&
                                                   scanTool.HasActiveConnection &&
                                                   dataLoggingManager.ManualLoggingVehicleID == null;

        public bool CanStopDataLoggingManually => dataLoggingManager.IsLogging && scanTool.HasActiveConnection;

        /// <summary>
        /// Computed from the collection and never raised on its own, so each code path that changes
        /// logFiles raises it explicitly.
        /// </summary>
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
            // Stores the type and starts a reload without awaiting it, so the setter returns
            // before the list changes.
            set
            {
                logFileType = value;
                _ = GetLogFilesAsync();
            }
        }

        public IErrorService ErrorService { get; }

        /// <summary>
        /// PlayCommand has no CanExecute method, so its check only reflects whether a play is still
        /// running. This property is raised again from PlaybackViewModelOnPropertyChanged when
        /// LoadedLogFile changes.
        /// </summary>
        public bool CanPlay => PlayCommand.CanExecute(null) && playbackViewModel.LoadedLogFile == null;

        #endregion Properties

        #region Functions
        /// <summary>
        /// Called from the logging managers' events and after starting data logging. The commands'
        /// CanExecute and the matching bool properties are read by the view separately, so both
        /// kinds of notification are raised.
        /// </summary>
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

        private async void PlaybackOnRecordedPlaybackChanged(object sender, PlaybackStateEventArgs e)
        {
            // The try/catch keeps a failed reload reported through the error service instead of
            // escaping this async void handler.
            try
            {
                await GetLogFilesAsync();
            }
            catch (Exception ex)
            {
                errorService.NotifyError(ex);
            }
        }

        /// <summary>
        /// Lists the CSV logs, or the data logs, of every vehicle.
        /// </summary>
        private async Task GetLogFilesAsync()
        {
            // Set before the await so the loading state shows while rows are fetched. It is
            // cleared only inside the main-thread callback below.
            IsLoading = true;
            // The generic argument picks the row kind from the same logging manager, and the
            // spread copies the result into an array of the shared interface type.
            ILogFileRow[] rows = logFileType == LogFileType.CSV
                ? [.. await loggingManager.GetLogFileRowsAsync<LogFileRow>()]
                : [.. await loggingManager.GetLogFileRowsAsync<DataLogFileRow>()];

            // The bound collection and properties are updated on the main thread. Example: 0 rows
            // gives the no-logs text, and 3 rows restores the get-all-logs text.
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                logFiles.ReplaceRange(rows);
                EmptyText = rows.Length == 0 ? Strings.DataLogging_Files_NoLogsStored_Text : Strings.DataLogging_Files_GetAllLogsButton_Text;
                IsLoading = false;
                IsRefreshing = false;
                // Both depend on the collection's count, which just changed, so they are raised
                // again after the replace.
                OnPropertyChanged(nameof(CanDeleteAllLogFiles));
                DeleteAllRowsCommand.NotifyCanExecuteChanged();
            });
        }

        /// <summary>
        /// Only page appearing reloads the list. The other lifecycle hooks complete immediately.
        /// </summary>
        public Task OnPageAppearingAsync() => GetLogFilesAsync();

        public Task OnPageDisappearingAsync() => Task.CompletedTask;

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;

        private void PlaybackViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DataLoggingPlaybackViewModel.LoadedLogFile))
                OnPropertyChanged(nameof(CanPlay));
        }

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
                errorService.NotifyError(ex);
            }
        }

        [RelayCommand]
        private async Task PlayAsync(ILogFileRow row)
        {
            // The user must confirm a yes/no warning before playback starts with the row's file
            // name.
            try
            {
                // A selection cleared (the rows replaced) plays nothing.
                if (row != null && await dialogService.DisplayTwoButtonAlert(Strings.Dialog_Alert_Warning_Title, Strings.DataLogging_Subs_Playback_Dialog_ClearHistory, Strings.General_Yes, Strings.General_No))
                    await playbackViewModel.StartPlayback(row.FileName);
            }
            catch (Exception ex) { errorService.NotifyError(ex); }
        }

        /// <summary>
        /// CanExecute predicate for the share and details commands: a null row disables them.
        /// </summary>
        private static bool IsRow(ILogFileRow row) => row != null;

        [RelayCommand(CanExecute = nameof(IsRow))]
        private async Task ShareAsync(ILogFileRow row)
        {
            try
            {
                // Passes the row's display name and its file name to the share dialog.
                await dialogService.DisplayFileShareDialog(row.Name, row.FileName);
            }
            catch (Exception ex) { errorService.NotifyError(ex); }
        }

        [RelayCommand]
        private Task RefreshAsync() => GetLogFilesAsync();

        [RelayCommand(CanExecute = nameof(IsRow))]
        private async Task DisplayLogFileDetailsAsync(ILogFileRow row)
        {
            // Returns before the try, so a rejected call leaves the flag set by the running call
            // untouched.
            if (isDisplayingSubpage)
                return;

            try
            {
                // Set inside the outer try so the finally clears it on every exit, including the
                // early returns below.
                isDisplayingSubpage = true;

                try
                {
                    DataLogFileRow dataRow;

                    // A CSV row is first converted into a data log file. Only after that can the
                    // details page open it.
                    if (row is LogFileRow csvRow)
                    {
                        var dataLogOptions = await dialogService.PromptUserForDataLogFileConverterOptionsAsync();

                        // A null options result means the prompt was dismissed, and nothing is
                        // converted.
                        if (dataLogOptions == null)
                            return;

                        PidMetadataCollection pidsFromFile;

                        // The same token source goes to the progress dialog and to the read and
                        // conversion calls. IsCancellationRequested is checked between steps, so a
                        // cancelled dialog stops before the PID prompt or before creating the
                        // file.
                        using (var cts = new CancellationTokenSource())
                        {
                            var view = await dialogService.DisplayProgressBarDialog(Strings.Dialog_Alert_ProgressBar_Caption_Title, Strings.Dialog_Alert_ProgressBar_ConvertingPleaseWait_Message, cts);

                            try
                            {
                                pidsFromFile = await csvRow.GetPidsFromFileAsync(cts.Token);
                                // Each PID read from the file is wrapped as a selectable option
                                // carrying its metadata.
                                MultipleOptionItem[] pidOptions = pidsFromFile.Select(x => new ValueMultipleOptionItem<IPidMetadata>(x)).ToArray();

                                if (!cts.IsCancellationRequested)
                                {
                                    // Shows each PID's name in turn on the progress dialog.
                                    foreach (var pid in pidsFromFile)
                                        view.UpdateStatus(string.Format(Strings.Dialog_Alert_ProgressBar_ExportingPid_Message, pid.PIDNameMetadata));

                                    // A null result from the PID prompt becomes an empty array, so
                                    // no selection leads to the early return below.
                                    pidOptions = await dialogService.DisplayPromptMultipleOptionSinglePageAsync(Strings.LogFilesViewModel_ChoosePids, true, true, pidOptions) ?? Array.Empty<MultipleOptionItem>();
                                    // Unwraps the selected options back to their PID metadata.
                                    var selectedPids = pidOptions.Where(x => x.IsSelected).Select(x => (IPidMetadata)((ValueMultipleOptionItem<IPidMetadata>)x).Value).ToArray();

                                    if (selectedPids.Length == 0 || cts.IsCancellationRequested)
                                        return;

                                    // After the file is created, the CSV logs are refreshed and
                                    // the new data row is found by matching its Name to the
                                    // returned file name. If nothing matches, First throws, and
                                    // the error is reported by the catch below.
                                    var fileName = await csvRow.CreateDataLogFileAsync(selectedPids, dataLogOptions, cts.Token);
                                    await loggingManager.RefreshCsvLogFilesAsync();
                                    dataRow = (await loggingManager.GetLogFileRowsAsync<DataLogFileRow>()).First(x => x.Name == fileName);
                                }
                                else
                                    return;
                            }
                            finally
                            {
                                // Runs on every exit from the conversion, including returns and
                                // exceptions, and closes the progress dialog on the main thread.
                                mainThreadService.BeginInvokeOnMainThread(async () =>
                                {
                                    await view.CloseAsync();
                                });
                            }
                        }
                    }
                    else
                        dataRow = (DataLogFileRow)row;

                    await navigationService.Log.OpenDataLogFileDetailsAsync(dataRow.FileName);
                }
                catch (Exception ex)
                {
                    errorService.NotifyError(ex);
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
                // With no active vehicle, the command does nothing. The selected PIDs are copied
                // to an array when logging starts.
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
            catch (Exception ex) { errorService.NotifyError(ex); }
        }

        [RelayCommand(CanExecute = nameof(CanStopCsvLoggingManually))]
        private async Task StopCsvLoggingAsync()
        {
            try
            {
                var vehicle = vehicleManagementService.ActiveVehicle;

                if (vehicle != null)
                {
                    // Stops only when a CSV file is currently being written.
                    if (loggingManager.CurrentCsvFileName != null)
                        await loggingManager.StopLoggingCsvAsync(new VehicleLog(vehicle));
                }
            }
            catch (Exception ex) { errorService.NotifyError(ex); }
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

                    // Raised here as well as through the manager's IsLoggingChanged event, so the
                    // buttons update as soon as the start call returns.
                    notifyStartLoggingCanExecuteChanged();
                }
            }
            catch (Exception ex) { errorService.NotifyError(ex); }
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
            catch (Exception ex) { errorService.NotifyError(ex); }
        }

        [RelayCommand]
        private async Task ShowMenu()
        {
            // No menu is shown without a usable vehicle log or an active scan tool connection.
            if (!VehicleLog.TryCreate(vehicleManagementService.ActiveVehicle!, out var vehicleLog))
                return;

            if (!scanTool.HasActiveConnection)
                return;
            // True when the connection's protocol is neither SAE J1850 PWM nor SAE J1850 VPW.
            var adapterIsELM327 = scanTool.Connection.ConnectionInformation.GenericOBD2Protocol != CommunicationProtocol.SAEJ1850PWM && scanTool.Connection.ConnectionInformation.GenericOBD2Protocol != CommunicationProtocol.SAEJ1850VPW;

            string startStopDataLogText;
            ImageSource? startStopDataLogSource;

            // Each logging item toggles: while that kind of logging runs, it shows the stop text,
            // icon and command, otherwise the start ones.
            if (dataLoggingManager.IsLogging)
            {
                startStopDataLogText = Strings.DataLogging_Menu_StopDataLogging;
                startStopDataLogSource = Icons.StopData;
            }
            else
            {
                startStopDataLogText = Strings.DataLogging_Menu_StartDataLogging;
                startStopDataLogSource = Icons.Start;
            }

            string startStopCsvLogText;
            ImageSource? startStopCsvLogSource;

            if (loggingManager.IsLoggingCsv)
            {
                startStopCsvLogText = Strings.DataLogging_Menu_StopCsvLogging;
                startStopCsvLogSource = Icons.StopCsv;
            }
            else
            {
                startStopCsvLogText = Strings.DataLogging_Menu_StartCsvLogging;
                startStopCsvLogSource = Icons.Start;
            }

            // The visual flags depend on the protocol and logging state. Example: on a VPW
            // connection while data logging, the delete item gets DataIsLoggingVisual and
            // SAE1850Visual. With no logging running, it is AlwaysVisible.
            WelmeBexMenuItem[] itemsToDisplay = [
                new(
                    text: startStopDataLogText,
                    image: startStopDataLogSource,
                    visual: !adapterIsELM327
                            ? WelmeBexVisualFlags.DataLoggingAvailableVisual | WelmeBexVisualFlags.SAE1850Visual
                            : WelmeBexVisualFlags.DataLoggingAvailableVisual,
                    command: dataLoggingManager.IsLogging ? StopDataLoggingCommand : StartDataLoggingCommand),
                new(
                    text: startStopCsvLogText,
                    image: startStopCsvLogSource,
                    visual: adapterIsELM327 ? WelmeBexVisualFlags.CSVLoggingAvailableVisual : WelmeBexVisualFlags.CSVLoggingDisabledVisual,
                    command: loggingManager.IsLoggingCsv ? StopCsvLoggingCommand : StartCsvLoggingCommand),
                new(
                    text: Strings.DataLogging_Menu_DeleteAllLogFiles,
                    image: Icons.Delete,
                    visual: dataLoggingManager.IsLogging || loggingManager.IsLoggingCsv
                            ? !adapterIsELM327
                                ? WelmeBexVisualFlags.DataIsLoggingVisual | WelmeBexVisualFlags.SAE1850Visual
                                : WelmeBexVisualFlags.DataIsLoggingVisual | WelmeBexVisualFlags.CSVIsLoggingVisual
                            : WelmeBexVisualFlags.AlwaysVisible,
                    command: DeleteAllRowsCommand)];

            await dialogService.DisplayMenuAsync(Strings.DataLogging_Menu_Title, [.. itemsToDisplay], WelmeBexVisualFlags.AlwaysVisible);
        }

        [RelayCommand]
        private async Task DeleteRowAsync(ILogFileRow row)
        {
            try
            {
                // The file is deleted before the row leaves the list. If the deletion throws, the
                // row stays and the error is reported.
                if (await dialogService.DisplayTwoButtonAlert(Strings.Dialog_Alert_Warning_Title, Strings.Dialog_Alert_DeleteConfirm_Message, Strings.General_Yes, Strings.General_No))
                {
                    await loggingManager.DeleteLogFileAsync(row.FileName);

                    mainThreadService.BeginInvokeOnMainThread(() =>
                    {
                        logFiles.Remove(row);
                        OnPropertyChanged(nameof(CanDeleteAllLogFiles));

                        // Removing the last row switches the empty-list text to the no-logs
                        // message.
                        if (!logFiles.Any())
                            EmptyText = Strings.DataLogging_Files_NoLogsStored_Text;
                    });
                }
            }
            catch (Exception ex) { errorService.NotifyError(ex); }
        }

        /// <summary>
        /// Enabled only while the list has rows. Each change to the list raises
        /// CanDeleteAllLogFiles and the command's CanExecute again.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanDeleteAllLogFiles))]
        private async Task DeleteAllRows()
        {
            try
            {
                if (await dialogService.DisplayTwoButtonAlert(Strings.Dialog_Alert_Warning_Title, Strings.DataLogging_Menu_DeleteAllLogFilesConfirm_Message, Strings.General_Yes, Strings.General_No))
                {
                    await loggingManager.DeleteAllLogFilesAsync();

                    mainThreadService.BeginInvokeOnMainThread(() =>
                    {
                        // Clears the whole list on the main thread once all files are deleted,
                        // then raises CanDeleteAllLogFiles so the delete-all option turns off.
                        logFiles.Clear();
                        OnPropertyChanged(nameof(CanDeleteAllLogFiles));
                    });
                }
            }
            catch (Exception ex) { errorService.NotifyError(ex); }
        }
        #endregion Functions
    }
}
