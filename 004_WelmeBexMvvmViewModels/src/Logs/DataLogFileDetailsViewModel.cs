using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Maps;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.Strings;
using WelmeBex.Utilities.Extensions;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities.Logging.Data;
using WelmeBex.Utilities.Logging.Data.Enumerables;
using WelmeBex.Utilities.Results;
using System.Diagnostics;

namespace WelmeBex.Mvvm.ViewModels.Logs
{
    /// <summary>
    /// A <see cref="ViewModel"/> implementation that loads details about a .OCT data log file
    /// and allows the actions to delete or open the file.
    /// </summary>
    public partial class DataLogFileDetailsViewModel : ICloseableAsync, IMapLocationProvider
    {
        private readonly IUnitSystemProvider unitSystemProvider;
        private readonly IDialogService dialogService;
        private readonly IErrorService errorService;

        private DataLogFileMetadata dataLogFileMetadata;
        private PidMetadataCollection pidMetadataCollection;
        private string title;
        private readonly List<NameDetailsRow> fileDetails;
        private bool canDelete, locationDataAvailable;

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="DataLogFileDetailsViewModel"/> class with the specified
        /// <paramref name="unitSystemProvider"/>, <paramref name="dialogService"/>, and <paramref name="errorService"/> services.
        /// </summary>
        /// <param name="unitSystemProvider">The <see cref="IUnitSystemProvider"/> to display the values with the correct units and conversions.</param>
        /// <param name="dialogService">The <see cref="IDialogService"/> to display alerts.</param>
        /// <param name="errorService">The <see cref="IErrorService"/> to display error messages.</param>
        public DataLogFileDetailsViewModel(
            IUnitSystemProvider unitSystemProvider,
            IDialogService dialogService,
            IErrorService errorService)
            : base()
        {
            this.unitSystemProvider = unitSystemProvider;
            this.dialogService = dialogService;
            this.errorService = errorService;
            // Created empty here; every call to InitializeAsync replaces its rows with the newly
            // loaded ones.
            this.fileDetails = new List<NameDetailsRow>();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// The title of the details page that represents the log file.
        /// </summary>
        public string Title
        {
            get => this.title;
            private set => this.title = value;
        }

        /// <summary>
        /// When <see langword="true"/>, the details show information about a valid log file that can be opened
        /// and played back; otherwise the file was deleted and the user should only be able to close the page.
        /// </summary>
        public bool CanDelete
            => this.dataLogFileMetadata != null && this.canDelete;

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
            }
        }

        /// <summary>
        /// Gets the objects that represent metadata about the <see cref="PIDResponse"/>s that were in the data log.
        /// </summary>
        public IEnumerable<IPidMetadata> PIDs
            => this.pidMetadataCollection;

        /// <summary>
        /// Gets the collection of <see cref="NameDetailsRow"/>s that are to be displayed on the details page.
        /// </summary>
        public List<NameDetailsRow> FileDetails
            => this.fileDetails;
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
        /// Gets the <see cref="RelayCommand"/> for deleting the current log file.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanDelete))]
        private async Task DeleteAsync()
        {
            // The delete command can still be invoked before InitializeAsync has read any
            // metadata, so there is no file name to prompt with yet.
            if (this.dataLogFileMetadata is null) { return; }

            var confirm = await this.dialogService.DisplayTwoButtonAlert(Localized.LogFilesDetails_DeleteFileConfirm, string.Format(Localized.LogFilesDetails_DeleteFilePromptf, this.dataLogFileMetadata.FileName), Localized.LogFilesDetails_DeleteFileConfirm, Localized.Cancel);

            if (confirm)
            {
                // A false result shows the cannot-be-deleted message instead of the deleted one,
                // and WasLogFileDeleted is left as it was.
                var deleted = this.dataLogFileMetadata.FileName.LogFileDelete();
                if (deleted)
                {
                    this.WasLogFileDeleted = true;

                    await this.dialogService.DisplayToast(string.Format(Localized.LogFilesDetails_DeleteFileDeleted, this.dataLogFileMetadata.FileName));

                }
                else
                {
                    await this.dialogService.DisplayToast(string.Format(Localized.LogFilesDetails_DeleteFileCannotBeDeleted, this.dataLogFileMetadata.FileName));
                }

                // Reloads from the same path so that WasLogFileDeleted and the metadata reflect
                // the file's state after the attempt; the earlier detail rows are replaced by
                // the new ones.
                await this.InitializeAsync(this.dataLogFileMetadata.FileName);
            }
        }
        #endregion Commands

        #region Methods

        /// <summary>
        /// Initializes the <see cref="DataLogFileDetailsViewModel"/>'s interface with the specified .OCT log file.
        /// </summary>
        /// <param name="filePath">The full path to a valid log file in .OCT format (does not have to exist).</param>
        public async Task InitializeAsync(string filePath)
        {
            // A null path leaves every field untouched, so a later delete or map load sees
            // whatever was loaded before, or nothing.
            if (filePath is not null)
            {
                this.Title = string.Format(Localized.LogFileDetails_TitleFileName__, System.IO.Path.GetFileName(filePath));

                // Worked out before the metadata is read, so a path that no longer exists still
                // gets a title and a deleted flag.
                this.WasLogFileDeleted = !System.IO.File.Exists(filePath);

                DataLogger.OpenAndReadFileMetadata(filePath, out var metadata, out var pidCollection);

                // Replaced on every call, including the reload after a delete; PIDs and CanDelete
                // follow the newest read.
                this.dataLogFileMetadata = metadata;
                this.pidMetadataCollection = pidCollection;

                this.FileDetails.Clear();

                // Session duration
                var sessionDuration = this.dataLogFileMetadata.SessionDuration;

                // Each row is added only when its value is present, so a log without a duration,
                // start time or distance simply shows fewer rows.
                if (sessionDuration != null)
                {
                    this.FileDetails.Add(new NameDetailsRow(
                        Localized.LogFileDetails_SessionDurationHeader, sessionDuration?.ToDurationString() ?? string.Empty, "/"));
                }

                // Start time
                var startTime = this.dataLogFileMetadata.StartTime;

                if (startTime != null)
                {
                    this.FileDetails.Add(new NameDetailsRow(
                        Localized.LogFileDetails_StartTimeHeader, startTime?.ToLongTimeString() ?? string.Empty, "/"));
                }

                // Distance
                if (this.dataLogFileMetadata.TravelDistance != null)
                {
                    // Distance is formatted with the distance unit the provider reports at the
                    // time of loading; changing the unit system later does not rebuild this row.
                    this.FileDetails.Add(new NameDetailsRow(
                        Localized.LogFileDetails_TravelDistanceHeader, this.dataLogFileMetadata.TravelDistance.ToDistanceString(this.unitSystemProvider.UnitSystem.DistanceUnit), "/"));
                }
            }
        }

        /// <summary>
        /// Sets the value of <see cref="CanDelete"/>.
        /// </summary>
        /// <param name="value"></param>
        public void SetCanDelete(bool value)
        {
            this.canDelete = value;
            // The generated DeleteCommand caches its CanExecute state, so it has to be told that
            // CanDelete may now return a different value.
            this.DeleteCommand.NotifyCanExecuteChanged();
        }

        public Task CloseAsync() => this.CloseRequested?.InvokeAsync(this) ?? Task.CompletedTask;

        /// <summary>
        /// Populates the map renderer created by <paramref name="mapRendererFactory"/> with the location points read from the log file.
        /// </summary>
        /// <returns>True if all locations were successfully added, otherwise false.</returns>
        async Task<bool> IMapLocationProvider.LoadMapLocationsAsync(Func<IMapRenderer?> mapRendererFactory)
        {
            // Only the PID numbers are used from these two objects; they are compared against the
            // PIDs stored in the log, so the measurement type passed here plays no part in
            // matching.
            var latitudePid = new GpsPID(SupportedData.GpsLatitudePID.PID, MeasurementType.Imperial);
            var longitudePid = new GpsPID(SupportedData.GpsLongitudePID.PID, MeasurementType.Imperial);

            // Every PID record of the log is read here, and both filters below run over this
            // sequence again each time Count, Any or ElementAtOrDefault is called inside the loop.
            var pids = this.dataLogFileMetadata.FullFilePath.ReadLogPIDData();
            var latitudeValues = pids.Where(_ => _.Pid == latitudePid.Pid);
            var longitudeValues = pids.Where(_ => _.Pid == longitudePid.Pid);

            // Both coordinates must have at least one value; with either missing, no renderer is
            // created and false is returned.
            if (latitudeValues == null || !latitudeValues.Any() || longitudeValues == null || !longitudeValues.Any())
            {
                Debug.WriteLine(Localized.PolylineMap_ErrorNoLocationData);
                return false;
            }

            // The renderer is requested only after location data is known to exist.
            var mapRenderer = mapRendererFactory();
            if (mapRenderer == null)
            {
                Debug.WriteLine(Localized.PolylineMap_ErrorNoMapRendererProvided);
                return false;
            }

            // The number of points drawn follows the latitude values; the checks below stop the
            // loop early when longitude values or frames run out first.
            for (int i = 0, loopTo = latitudeValues.Count() - 1; i <= loopTo; i++)
            {
                // Basic error checks
                if (pids is null) break;
                if (this.dataLogFileMetadata is null) break;
                if (!pids.Any()) break;
                if (!latitudeValues.Any()) break;
                if (!longitudeValues.Any()) break;
                if (i >= latitudeValues.Count()) break;
                if (i >= longitudeValues.Count()) break;
                if (latitudeValues.ElementAtOrDefault(i) is not ValueUnitResult latitude) break;
                if (longitudeValues.ElementAtOrDefault(i) is not ValueUnitResult longitude) break;

                var latitudeDouble = latitude.Value.ToString().ToDouble();
                var longitudeDouble = longitude.Value.ToString().ToDouble();

                // Coordinates of exactly 0.0 end the route at that point instead of skipping it,
                // so anything recorded after them is not drawn.
                if (latitudeDouble == 0.0) break;
                if (longitudeDouble == 0.0) break;

                var mapLine = mapRenderer.AddPolyline(latitudeDouble, longitudeDouble);
                if (mapLine == null) break;

                // Location frames are taken from the first latitude record, indexed by the same
                // position as the coordinate that was just drawn.
                var gpsRecordRepresentation = pids.FirstOrDefault(_ => _.Pid == latitudePid.Pid);
                if (gpsRecordRepresentation == null || gpsRecordRepresentation.Frames == null || !gpsRecordRepresentation.Frames.Any()) break;
                var locationFrame = gpsRecordRepresentation.Frames.ElementAtOrDefault(i);
                if (locationFrame == null || locationFrame.Bytes == null) break;

                mapRenderer.FinalizeLocation(locationFrame.ToMapLocation());
            }

            // Also true when the loop stopped early, so a partly drawn route is reported the same
            // as a complete one.
            return true;
        }
        #endregion Methods
    }
}
