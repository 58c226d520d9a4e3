using System.Globalization;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Maps;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.Strings;
using WelmeBex.Utilities.Extensions;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Data;
using WelmeBex.Utilities.Results;

namespace WelmeBex.Mvvm.ViewModels.Logs
{
    /// <summary>
    /// A <see cref="ViewModel"/> implementation that loads details about a CSV file (<see cref="CSVLog"/>) and allows the selection of
    /// graphing and viewing the data from that file with the interface of the current <see cref="VehicleInformation"/>.
    /// </summary>
    public partial class LogFileDetailsViewModel : ICloseableAsync, IMapLocationProvider
    {
        readonly LoggingManager loggingManager;
        readonly IUnitSystemProvider unitSystemProvider;
        readonly IDialogService dialogService;
        readonly INavigationService navigationService;
        readonly IErrorService errorService;

        CSVLogDisplayItem? csvLogDisplayItem;
        string? title;
        readonly List<NameDetailsRow> rows;

        bool canDelete;
        bool locationDataAvailable;

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="LogFileDetailsViewModel"/> class with the specified
        /// <paramref name="unitSystemProvider"/>, <paramref name="loggingManager"/>, and <paramref name="dialogService"/> services.
        /// </summary>
        /// <param name="unitSystemProvider">The <see cref="IUnitSystemProvider"/> to display the values with the correct units and conversions.</param>
        /// <param name="loggingManager">The <see cref="LoggingManager"/> in use that handles the playback of logged data.</param>
        /// <param name="dialogService">The <see cref="IDialogService"/> to display alerts.</param>
        /// <param name="navigationService">The additional service that allows access to the UI to navigate to other pages</param>
        /// <param name="errorService">The <see cref="IErrorService"/> to display error messages.</param>
        public LogFileDetailsViewModel(
            IUnitSystemProvider unitSystemProvider,
            LoggingManager loggingManager,
            IDialogService dialogService,
            INavigationService navigationService,
            IErrorService errorService)
            : base()
        {
            this.unitSystemProvider = unitSystemProvider;
            this.loggingManager = loggingManager;
            this.dialogService = dialogService;
            this.navigationService = navigationService;
            this.errorService = errorService;
            // Created empty; each successful InitializeAsync replaces its contents with the
            // start time and duration rows.
            this.rows = [];
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The title of the details page that represents the CSV file.
        /// </summary>
        public string Title
        {
            get => this.title ?? string.Empty;
            private set => this.title = value;
        }

        /// <summary>
        /// When <see langword="true"/>, the details show information about a valid log file that can be opened
        /// and played back; otherwise the file was deleted and the user should only be able to close the page.
        /// </summary>
        public bool CanDelete
            => this.csvLogDisplayItem != null && this.canDelete;

        /// <summary>
        /// Gets the collection of <see cref="NameDetailsRow"/>s that represent the data columns in the CSV file.
        /// </summary>
        public List<NameDetailsRow> Rows
            => this.rows;

        /// <summary>
        /// Gets a value indicating whether the log has been deleted and it is reason enough to pop the user from the details pane.
        /// </summary>
        public bool WasLogFileDeleted { get; private set; }

        /// <summary>
        /// When <see langword="true"/>, location data was available and the location map is supported on the device
        /// and has been populated with the path that the device was at during the log session.
        /// </summary>
        public bool HasLocationData
        {
            get => this.locationDataAvailable;
            private set
            {
                this.locationDataAvailable = value;
                // The open command is told to refresh whenever the location flag changes.
                this.OpenCommand.NotifyCanExecuteChanged();
            }
        }
        #endregion Properties

        #region Events

        /// <summary>
        /// An <see cref="EventHandler"/> that fires when <see cref="Close"/> is called on this instance.
        /// Default or external implementations should handle this event and hide or exit the UI.
        /// </summary>
        public event AsyncEventHandler? CloseRequested;
        #endregion Events

        #region Commands

        /// <summary>
        /// Gets the <see cref="RelayCommand"/> for opening the current log file.
        /// </summary>
        [RelayCommand]
        async Task OpenAsync()
            => await LogFilePlayerViewModel.OpenAsync(this.navigationService, this.csvLogDisplayItem,
                (path) => this.InitializeAsync(path));

        /// <summary>
        /// Gets the <see cref="RelayCommand"/> for sharing the current log file.
        /// </summary>
        [RelayCommand]
        async Task ShareAsync()
        {
            // Without a loaded log there is nothing to share and the command does nothing.
            if (this.csvLogDisplayItem is not CSVLogDisplayItem logItem)
            {
                return;
            }

            await this.dialogService.DisplayOKAlert(
                Localized.LogFilesDetails_OpenData,
                Localized.LogFilesDetails_ShareLogMessage);

        }

        /// <summary>
        /// Gets the <see cref="RelayCommand"/> for deleting the current log file.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanDelete))]
        async Task DeleteAsync()
        {
            // Guards against the command running before InitializeAsync has created a display
            // item.
            if (this.csvLogDisplayItem is null)
            {
                return;
            }

            var confirm = await this.dialogService.DisplayTwoButtonAlert(Localized.LogFilesDetails_DeleteFileConfirm,
                string.Format(Localized.LogFilesDetails_DeleteFilePromptf, this.csvLogDisplayItem.LogName),
                Localized.LogFilesDetails_DeleteFileConfirm,
                Localized.Cancel);

            if (confirm)
            {
                // A file that is already gone counts as not deleted and shows the not-found
                // message, without calling CsvLogDeleteAsync.
                var deleted = this.csvLogDisplayItem.FileInfo.Exists && await this.csvLogDisplayItem.LogName.CsvLogDeleteAsync();
                if (deleted)
                {
                    this.WasLogFileDeleted = true;

                    await this.dialogService.DisplayOKAlert(
                        string.Format(Localized.LogFilesDetails_DeleteFileDeleted,
                        this.csvLogDisplayItem.LogName),
                        string.Format(Localized.LogFilesDetails_DeleteFileDeleted, this.csvLogDisplayItem.LogName));

                }
                else
                {
                    await this.dialogService.DisplayOKAlert(
                        Localized.LogFilesDetails_DeletionFileNotFound,
                        string.Format(Localized.LogFilesDetails_DeleteFileCannotBeDeleted, this.csvLogDisplayItem.LogName));
                }

                // The log name, not the full file path, is passed back in here to rebuild the page
                // after the attempt.
                await this.InitializeAsync(this.csvLogDisplayItem.LogName);
            }
        }
        #endregion Commands

        #region Methods

        /// <summary>
        /// Initializes the <see cref="LogFileDetailsViewModel"/>'s interface with the specified CSV file.
        /// </summary>
        /// <param name="filePath">The full path to a valid log file in CSV format (does not have to exist).</param>
        public async Task InitializeAsync(string filePath)
        {
            if (filePath is not null)
            {
                // If no display item comes back, the title, deleted flag and rows keep their
                // earlier values, and CanDelete becomes false.
                this.csvLogDisplayItem = await LoggingManager.CreateAsync(filePath);
                if (this.csvLogDisplayItem is not null)
                {
                    // Title
                    this.Title = this.csvLogDisplayItem.LogName;
                    this.rows.Clear();

                    // Checked against the full path of the display item's file, not the argument,
                    // so the deleted flag follows the resolved file.
                    this.WasLogFileDeleted = !System.IO.File.Exists(this.csvLogDisplayItem.FileInfo.FullName);

                    // Date
                    var startTime = DateTimeRepresentation.Parse(this.csvLogDisplayItem.StartTime)?.LocalTime;

                    // The start time and duration strings are parsed separately; a value that does
                    // not parse leaves out only its own row.
                    if (startTime != null)
                    {
                        this.rows.Add(new NameDetailsRow(
                            Localized.LogFileDetails_StartTimeHeader, startTime?.ToShortDateAndTimeString() ?? string.Empty, "/"));
                    }

                    // Duration
                    var duration = DateTimeRepresentation.Parse(this.csvLogDisplayItem.SessionDuration);

                    if (duration != null)
                    {
                        this.rows.Add(new NameDetailsRow(
                            Localized.LogFileDetails_SessionDurationHeader, duration?.ToDurationString() ?? string.Empty, "/"));
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Sets the value of <see cref="CanDelete"/>.
        /// </summary>
        /// <param name="value"></param>
        public void SetCanDelete(bool value)
            => this.canDelete = value;

        public Task CloseAsync() => this.CloseRequested?.InvokeAsync(this) ?? Task.CompletedTask;

        /// <summary>
        /// Draws the GPS route stored in the CSV log's PID rows on the renderer returned by the
        /// factory. False is returned only when no log is loaded or no renderer is created; finding
        /// no GPS rows, or stopping early on a bad value, still returns true.
        /// </summary>
        async Task<bool> IMapLocationProvider.LoadMapLocationsAsync(Func<IMapRenderer?> mapRendererFactory)
        {
            if (this.csvLogDisplayItem is not CSVLogDisplayItem csvLogItem)
            {
                return false;
            }

            var mapRenderer = mapRendererFactory();
            if (mapRenderer == null)
            {
                return false;
            }

            // The log holds the latitude and the longitude in columns of their own, named as the
            // GPS PIDs are; each line's pair is read as "latitude longitude".
            if (csvLogItem.PidRows.TryGetValue(PID.GPSLatitude.Name, out var latitudeValues) && csvLogItem.PidRows.TryGetValue(PID.GPSLongitude.Name, out var longitudeValues))
            {
                var gpsPidValues = latitudeValues.Zip(longitudeValues, (latitude, longitude) => new ValueUnitResult($"{latitude.Value} {longitude.Value}"));
                for (int i = 0, loopTo = gpsPidValues.Count() - 1; i <= loopTo; i++)
                {
                    if (csvLogItem is null)
                        break;
                    if (!csvLogItem.PidRows.Any())
                        break;
                    if (i >= gpsPidValues.Count())
                        break;
                    if (gpsPidValues.ElementAtOrDefault(i) is not ValueUnitResult valueUnitResult)
                        break;

                    var stringValue = valueUnitResult.Value.ToString();
                    if (string.IsNullOrEmpty(stringValue))
                        break;

                    // Each value must hold exactly two numbers separated by a single space; the
                    // first becomes the first argument to AddPolyline and the second the second,
                    // so "12.5 -3.25" draws the point (12.5, -3.25). A value in any other shape
                    // ends the route at that point.
                    var doubleValueString = stringValue.Split(' ');
                    // The log writes its numbers in the invariant culture, whatever the device's.
                    if (doubleValueString.Length != 2 || !double.TryParse(doubleValueString[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleValue1)
                        || !double.TryParse(doubleValueString[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleValue2))
                    {
                        break;
                    }

                    var mapLine = mapRenderer.AddPolyline(doubleValue1, doubleValue2);
                }
            }

            return true;
        }
        #endregion Methods

    }
}
