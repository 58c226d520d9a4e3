/*
 * Shows the active vehicle's trips as a filterable list of TripModel items, with one trip opened
 * for details and a map that can be expanded. Trips are fetched from the trip manager in two ways.
 * When the page appears, FilterTripsAsync applies the shared tripFilter and then opens a trip.
 * When the active vehicle changes, LoadTripsAsync lists all trips unfiltered. Both build the
 * models first and then replace the contents of Models through the main-thread service. Commands
 * edit a trip's note or tag and save it, open a trip and load its details on demand, change or
 * reset the filter, and export trips to a file for sharing.
 */
using System.Diagnostics;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;
using Strings = WelmeBex.Resources.AppResources;
using TripResources = WelmeBex.Resources.AppResources;

namespace WelmeBex.Mvvm.ViewModels.Trips
{
    public partial class TripCollectionViewModel : ObservableViewModel, ILifecycleResponder, ITripMapExpander
    {
        private readonly IUnitSystemProvider unitSystemProvider;
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly ITripManager tripManager;
        private readonly IDialogService dialogService;
        private readonly IMainThreadService mainThreadService;
        private readonly IDirectoryService directoryService;
        private readonly IAppInformationService appInformationService;
        private readonly Preferences preferences;
        private readonly IErrorService errorService;
        /// <summary>
        /// Filter state owned by this view model; the filter dialog edits this same instance, and
        /// both ShareAsync and FilterTripsAsync apply it to the vehicle's full trip list.
        /// </summary>
        private readonly TripFilter tripFilter;
        private readonly string noTripsText;
        private bool isLoading;
        private Trip openTrip;
        private bool isMapExpanded;

        public TripCollectionViewModel(IUnitSystemProvider unitSystemProvider, IVehicleManagementService vehicleManagementService,
            ITripManager tripManager, IDialogService dialogService, IMainThreadService mainThreadService, IDirectoryService directoryService,
            IAppInformationService appInformationService, Preferences preferences, IErrorService errorService)
        {
            this.unitSystemProvider = unitSystemProvider;
            this.vehicleManagementService = vehicleManagementService;
            this.tripManager = tripManager;
            this.dialogService = dialogService;
            this.mainThreadService = mainThreadService;
            this.directoryService = directoryService;
            this.appInformationService = appInformationService;
            this.preferences = preferences;
            this.errorService = errorService;

            tripFilter = new TripFilter();
            noTripsText = Strings.Trips_NoTrips;
            // The subscription lasts for the life of this object, and each change of active
            // vehicle reloads the list through LoadTripsAsync.
            vehicleManagementService.ActiveVehicleChanged += VehicleManagementServiceOnActiveVehicleChanged;
        }

        /// <summary>
        /// Three cases: while loading, the loading text; when the vehicle has trips but none are
        /// shown, the no-match text; otherwise the no-trips text.
        /// </summary>
        public string EmptyText => IsLoading ? TripResources.LoadingTrips : HasTrips ? TripResources.NoTripsMatchFilter : Strings.Trips_NoTrips;

        /// <summary>
        /// The trips shown, after filtering.
        /// </summary>
        public ObservableRangeCollection<TripModel> Models { get; } = [];

        /// <summary>
        /// The vehicle has trips, whether or not the filter shows them.
        /// </summary>
        public bool HasTrips { get; private set; }

        public bool IsLoading
        {
            get => isLoading;
            private set
            {
                // Only a real change raises notifications, and EmptyText is raised alongside
                // because it is derived from IsLoading.
                if (value != isLoading)
                {
                    isLoading = value;
                    RaisePropertyChanged(nameof(IsLoading));
                    RaisePropertyChanged(nameof(EmptyText));
                }
            }
        }

        public Trip OpenTrip
        {
            get => openTrip;
            private set
            {
                // Set to null when DisplayTripAsync gets no model, and replaced again once a
                // trip's details have been loaded.
                if (value != openTrip)
                {
                    openTrip = value;
                    RaisePropertyChanged(nameof(OpenTrip));
                }
            }
        }

        public bool IsMapExpanded
        {
            get => isMapExpanded;
            set => SetProperty(ref isMapExpanded, value);
        }

        /// <summary>
        /// Only appearance does work: each time the page appears, the list is rebuilt from the
        /// current filter and a trip is opened.
        /// </summary>
        public Task OnPageAppearingAsync() => FilterTripsAsync();

        public Task OnPageDisappearingAsync() => Task.CompletedTask;

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;

        #region Internal state

        private void HideTripDetailsForAllTrips()
        {
            foreach (TripModel td in Models)
            {
                td.DisplayTripDetails = false;
            }
        }

        /// <summary>
        /// async void because this is an event handler. ConfigureAwait(false) means the rest may
        /// not resume on the UI thread, which LoadTripsAsync allows for by posting its Models
        /// changes to the main thread and catching its own errors.
        /// </summary>
        private async void VehicleManagementServiceOnActiveVehicleChanged(object sender, VehicleEventArgs e)
        {
            await LoadTripsAsync().ConfigureAwait(false);
        }

        #endregion

        #region Edit note command

        /// <summary>
        /// With concurrent executions off, the generated command cannot start again while an
        /// earlier run is still in progress.
        /// </summary>
        [RelayCommand(AllowConcurrentExecutions = false)]
        private async Task EditNoteAsync(TripModel tripModel)
        {
            try
            {
                string newNote = await dialogService.DisplayPromptAsync(Strings.Dialog_EditNote_Prompt, Strings.Dialog_NoteLabel, tripModel.Note);
                // A null result is taken as a cancelled prompt and leaves the note unchanged.
                if (newNote != null)
                {
                    // The note is stored on the underlying Trip and the model raises Note so bound
                    // views refresh. The trip is then saved through the trip manager, and the
                    // vehicles are saved afterwards.
                    tripModel.Trip.Note = newNote;
                    tripModel.RaisePropertyChanged(nameof(TripModel.Note));
                    await tripManager.UpdateTripAsync(tripModel.Trip);
                    vehicleManagementService.SaveVehicles();
                }
            }
            catch (Exception ex)
            {
                errorService.Error(ex, this);
                await dialogService.DisplayOKAlert(Strings.Trips_Error, Strings.Error_EditingNote);
            }
        }

        #endregion

        #region Share command

        [RelayCommand(AllowConcurrentExecutions = false)]
        private async Task ShareAsync()
        {
            // Checks only the shown list; the counts below come from a fresh fetch of the
            // vehicle's trips.
            if (Models.Count == 0)
            {
                await dialogService.DisplayOKAlert(Strings.Trips_ShareTitle, Strings.Trips_NoTripsToShare);
                return;
            }

            int filteredCount;
            int total;
            {
                var vehicleTripList = await tripManager.GetKnownTripsForVehicleAsync(vehicleManagementService.ActiveVehicle);

                // A null filter result counts as zero here.
                filteredCount = tripFilter.Filter(vehicleTripList)?.Count ?? 0;
                total = vehicleTripList.Count;
            }

            // Example: if 3 of 5 trips match, the partial prompt gets the plural word, 3, the
            // plural word and 5. With 1 of 1, the all-trips prompt gets 1 and the singular word.
            string message = total == filteredCount
                ? string.Format(Strings.Trips_ShareTripsAll_Prompt, total, filteredCount == 1 ? Strings.TripDescription_TripSingular : Strings.TripDescription_TripPlural)
                : string.Format(Strings.Trips_ShareTrips_Prompt, filteredCount == 1 ? Strings.TripDescription_TripSingular : Strings.TripDescription_TripPlural, filteredCount, total == 1 ? Strings.TripDescription_TripSingular : Strings.TripDescription_TripPlural, total);

            // When the filter matches every trip, the filtered option would duplicate all trips,
            // so it is left out. The buttons follow the order of this array, so
            // SelectedButtonIndex maps straight back to a choice.
            TripToExport[] choices = filteredCount == total ? [TripToExport.TripInDropdown, TripToExport.AllTrips] : [TripToExport.TripInDropdown, TripToExport.FilteredTrips, TripToExport.AllTrips];
            ActionSheetResult result = await dialogService.DisplayActionSheet(message, Strings.General_CancelCommand, null, choices.Select(choice => choice.GetDescription()).ToArray());

            if (result.WasButtonSelected)
            {
                // Anything but Cancel starts the export of the chosen trips.
                await ExportTripAsync(choices[result.SelectedButtonIndex], choices[result.SelectedButtonIndex] == TripToExport.AllTrips);
            }
        }

        private async Task ExportTripAsync(TripToExport tripToExport, bool allTrips)
        {
            try
            {
                // Picks the trips for the file: the opened trip alone, the trips currently shown,
                // or a fresh fetch of all the vehicle's trips.
                IList<Trip> trips = null;
                switch (tripToExport)
                {
                    case TripToExport.TripInDropdown:
                        trips = new[] {OpenTrip};
                        break;
                    case TripToExport.FilteredTrips:
                        trips = Models.Select(tm => tm.Trip).ToArray();
                        break;
                    case TripToExport.AllTrips:
                        trips = await tripManager.GetKnownTripsForVehicleAsync(vehicleManagementService.ActiveVehicle);
                        break;
                }

                // With nothing to export, the method ends after a trace line and shows no dialog.
                if (trips == null || trips.Count == 0)
                {
                    Trace.WriteLine($"No trips to export for {tripToExport}");
                    return;
                }

                // The name carries the app name, the version and the local time to the second. Two
                // exports in the same second therefore share one path, and File.Delete below
                // removes the earlier file.
                string filename = $"ExportTrip_{appInformationService.AppName}_{appInformationService.Version}_{DateTime.Now:yyyyMMddHHmmss}.oct";
                // The Cache folder under the app data directory is created if it is missing;
                // CreateDirectory does nothing when the folder already exists.
                string path = Path.Combine(Directory.CreateDirectory(Path.Combine(directoryService.AppDataDirectory, "Cache")).FullName, filename);
                // File.Delete does not throw when the file does not exist.
                File.Delete(path);
                // Encoding takes the current unit system and the export kind into account.
                Stream encoded = await WelmeBexFileEncoder.EncodeTripAsJsonAsync(filename, trips, unitSystemProvider.UnitSystem, tripToExport);
                await using (FileStream file = File.Create(path))
                {
                    await encoded.CopyToAsync(file);
                }
                // The share dialog receives the path of the file just written.
                await dialogService.DisplayFileShareDialog(Strings.Trips_ShareTitle, path);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                errorService.Error(ex, this);
                await dialogService.DisplayOKAlert(Strings.Trips_Error, Strings.Trips_ExportError);
            }
        }

        #endregion

        #region Reset filter command

        [RelayCommand(AllowConcurrentExecutions = false)]
        private async Task ResetFilterAsync()
        {
            await ResetFilterInternal();
        }

        private Task ResetFilterInternal()
        {
            // Clears the filter state in place, then rebuilds the list so all trips show again and
            // a trip is reopened.
            tripFilter.ClearFilter();
            return FilterTripsAsync();
        }

        #endregion

        #region Select filter command

        [RelayCommand(AllowConcurrentExecutions = false)]
        private async Task SelectFilterAsync()
        {
            // The dialog edits tripFilter itself; the list is rebuilt afterwards whether or not
            // anything changed.
            await dialogService.DisplayTripFilterConfigurationAsync(tripFilter);
            await FilterTripsAsync();
        }

        #endregion

        #region Select tag command

        [RelayCommand(AllowConcurrentExecutions = false)]
        private async Task SelectTagAsync(TripModel tripModel)
        {
            List<TripTag> appTags = await tripManager.GetTagsForVehicleAsync(vehicleManagementService.ActiveVehicle);
            TripTag currentTag = tripModel.Trip.Tag;
            // If the trip's tag is not among the vehicle's tags, it is appended so it still
            // appears as an option. The button index then maps directly to an entry in appTags.
            if (appTags.All(t => !Equals(t, currentTag)))
            {
                appTags.Add(currentTag);
            }

            ActionSheetResult selectedOption = await dialogService.DisplayActionSheet(null, Strings.General_CancelCommand, null, appTags.Select(appTrip => appTrip.Name).ToArray());
            if (selectedOption.WasButtonSelected)
            {
                // Cancel leaves the tag as it was; a chosen tag is saved the same way as a note.
                tripModel.Trip.Tag = appTags[selectedOption.SelectedButtonIndex];
                tripModel.NotifyTagChanged();
                await tripManager.UpdateTripAsync(tripModel.Trip);
                vehicleManagementService.SaveVehicles();
            }
        }

        #endregion

        #region Display trip command

        [RelayCommand(AllowConcurrentExecutions = false)]
        private async Task DisplayTripAsync(TripModel tripModel)
        {
            // Opening any trip collapses the map first.
            IsMapExpanded = false;
            OpenTrip = tripModel?.Trip;
            try
            {
                // A null model clears OpenTrip and stops here; PickDisplayTrip passes null when
                // the list is empty.
                if (tripModel == null)
                {
                    return;
                }
                else if (!tripModel.DisplayTripDetails)
                {
                    HideTripDetailsForAllTrips();
                    tripModel.DisplayTripDetails = true;
                }

                // A trip can arrive without its summaries and details, and these are fetched on
                // first opening. The loaded trip replaces the one in the model and in OpenTrip,
                // and DataLoaded marks the model as filled.
                if (tripModel.Trip.IsEmpty)
                {
                    tripModel.Trip = await tripManager.GetSummariesAndDetailsForTripAsync(tripModel.Trip);
                    OpenTrip = tripModel.Trip;

                    tripModel.DataLoaded = true;
                }

                // Leaves exactly this one model with details shown, including when it was already
                // showing them.
                foreach (TripModel td in Models)
                {
                    td.DisplayTripDetails = tripModel == td;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                errorService.Error(ex, this);
                await dialogService.DisplayOKAlert(Strings.Trips_Error, Strings.Error_RetrievingTrips);
            }
        }

        #endregion

        #region Load trips

        private async Task LoadTripsAsync()
        {
            try
            {
                // Unlike FilterTripsAsync, this path clears the stored last trip, applies no
                // filter and opens no trip.
                preferences.ClearLastTrip();
                IsLoading = true;
                bool supportsFuelCalculations, supportsElectricCalculations;
                string currencySymbol;
                List<Trip> trips;
                {
                    // The vehicle is read before Task.Run; the currency symbol and the trip fetch
                    // then run on a pool thread.
                    Vehicle vehicle = vehicleManagementService.ActiveVehicle;
                    (currencySymbol, supportsFuelCalculations, supportsElectricCalculations, trips) = await Task.Run(async () =>
                    {
                        string tempCurrencySymbol = preferences.CurrencySymbol;
                        return (tempCurrencySymbol, vehicle.IsGasolinePowered || vehicle.IsDieselPowered, vehicle.IsElectric, await tripManager.GetKnownTripsForVehicleAsync(vehicle));
                    });
                }

                HasTrips = trips.Count > 0;
                // IsLoading turns false before the queued Models update runs on the main thread,
                // so the list can briefly still show the previous contents.
                IsLoading = false;
                mainThreadService.BeginInvokeOnMainThread(() =>
                {
                    Models.Clear();
                    foreach (Trip t in trips)
                    {
                        Models.Add(new TripModel(t, unitSystemProvider) { CurrencySymbol = currencySymbol, DisplayFuelData = supportsFuelCalculations, DisplayElectricEnergyData = supportsElectricCalculations });
                    }
                });
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                errorService.Error(ex, this);
                await dialogService.DisplayOKAlert(Strings.Trips_Error, Strings.Error_RetrievingTripList);
            }
            finally
            {
                IsLoading = false;
            }
        }

        #endregion

        #region Filter trips

        private async Task FilterTripsAsync()
        {
            try
            {
                IsLoading = true;
                // Each yield lets the caller continue and the UI loop run between steps, so the
                // loading state can be shown.
                await Task.Yield();

                IList<TripModel> viewModels = [];

                Vehicle vehicle = vehicleManagementService.ActiveVehicle;
                string currencySymbol = preferences.CurrencySymbol;
                bool supportsFuelCalculations = vehicle.IsGasolinePowered || vehicle.IsDieselPowered;
                bool supportsElectricCalculations = vehicle.IsElectric;

                // Apply filter to get filtered trips
                var vehicleTripList = await tripManager.GetKnownTripsForVehicleAsync(vehicle);
                // A null filter result means all trips are shown. HasTrips follows the unfiltered
                // count, which lets EmptyText tell "no trips" apart from "no matches".
                List<Trip> filteredTrips = tripFilter.Filter(vehicleTripList) ?? vehicleTripList;
                HasTrips = vehicleTripList.Count > 0;

                await Task.Yield();

                foreach (Trip trip in filteredTrips)
                {
                    viewModels.Add(new TripModel(trip, unitSystemProvider) { CurrencySymbol = currencySymbol, DisplayFuelData = supportsFuelCalculations, DisplayElectricEnergyData = supportsElectricCalculations });
                }

                await Task.Yield();

                // Update the UI with filtered trips
                mainThreadService.BeginInvokeOnMainThread(() =>
                {
                    // Models is replaced and a trip is opened in the same main-thread call, so
                    // PickDisplayTrip sees the new list.
                    Models.Clear();
                    foreach (TripModel tm in viewModels)
                    {
                        Models.Add(tm);
                    }

                    PickDisplayTrip();
                });
            }
            catch (Exception ex)
            {
                // Failures here are only logged and passed to the error service; no alert is
                // shown.
                Debug.WriteLine(ex);
                errorService.Error(ex, this);
            }
            finally
            {
                IsLoading = false;
            }
        }

        #endregion

        #region Select pick trip

        #region Select trip
        private void PickDisplayTrip()
        {
            // Example: with 4 models and a stored index of 7 or of -1, the last model, index 3, is
            // opened. With no models, the index becomes -1 and null is passed, which clears
            // OpenTrip.
            int indexToDisplay = preferences.LastTrip;
            if (indexToDisplay < 0 || indexToDisplay >= Models.Count)
            {
                indexToDisplay = Models.Count - 1;
            }

            TripModel tm = indexToDisplay >= 0 && indexToDisplay < Models.Count ? Models[indexToDisplay] : null;
            // The command is started without being awaited; DisplayTripAsync catches its own
            // errors.
            _ = DisplayTripCommand.ExecuteAsync(tm);
        }

        #endregion
        #endregion
    }
}
