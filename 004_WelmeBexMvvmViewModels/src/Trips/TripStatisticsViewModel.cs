/*
 * Loads trip statistics for the active vehicle and shows them to a page as a title, a date-range
 * caption and a collection of models. Statistics come from the trip manager in one of two ways: by
 * time range for an ordinary time frame, or from trip display items built from the vehicle's trips
 * for the all-trips frame. Every path converts them with the active vehicle and the current unit
 * system, fills Data and calls setTitles. The page lifecycle drives the model: appearing marks it
 * active, subscribes to vehicle changes and shows the chosen frame, and disappearing undoes both.
 * The period-stepping commands share a step counter, and the period and trip-item loaders check
 * IsBusy and return early while a load is running.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Resources;

namespace WelmeBex.Mvvm.ViewModels.Trips;

/// <summary>
/// View model for trip statistics.
/// </summary>
public partial class TripStatisticsViewModel : ObservableViewModel, ILifecycleResponder
{
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly Preferences preferences;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly ITripManager tripManager;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    
    /// <summary>
    /// Counts how many steps back the previous-period command has moved from the chosen frame. The
    /// next-period command returns at once when it is zero, and choosing any frame other than all
    /// trips in the selector resets it.
    /// </summary>
    private int numberOfPreviousTimesFrames;
    /// <summary>
    /// Built by loadAllTripsForVehicleAsync, with an item holding all of the vehicle's trips first
    /// and the trip manager's ranges after it. It is null until that method first gets that far.
    /// </summary>
    private TripDisplayItem[] tripDisplayItemsForActiveVehicle;
    /// <summary>
    /// The trip display item currently shown; it is matched against each rebuilt array to keep the
    /// selection and falls back to index 0 when it is null or not found.
    /// </summary>
    private TripDisplayItem tripDisplayItem;
    /// <summary>
    /// Starts at the all-trips frame, which is what the first appearance shows, because
    /// DisplayTimeFrameAsync falls back to this field when given no frame.
    /// </summary>
    private TimeFrame timeFrame = TimeFrame.AllTrips;
    /// <summary>
    /// True only between page appearing and disappearing; the vehicle-change handler checks it
    /// before reloading.
    /// </summary>
    private bool isActive;
    private string title;
    private string dataTitle;
    
    private readonly ObservableRangeCollection<TripStatisticsModel> data;

	/// <summary>
	/// Initializes a new instance of the <see cref="TripStatisticsViewModel"/> class.
	/// </summary>
	/// <param name="unitSystemProvider">Unit System Provider.</param>
    public TripStatisticsViewModel(IUnitSystemProvider unitSystemProvider,
        Preferences preferences,
        IVehicleManagementService vehicleManagementService,
        ITripManager tripManager,
        IDialogService dialogService,
        IErrorService errorService)
    {
        data = [];
        
        this.unitSystemProvider = unitSystemProvider;
        this.preferences = preferences;
        this.vehicleManagementService = vehicleManagementService;
        this.tripManager = tripManager;
        this.dialogService = dialogService;
        this.errorService = errorService;
        
        // Fills the titles from an empty statistics collection so the page has text before any
        // load; Title shows the default all-trips frame.
        setTitles(new TripStatisticsCollection());
    }
    
    /// <summary>
    /// Sets the time frame.
    /// </summary>
    public TimeFrame TimeFrame { get => timeFrame; set => SetProperty(ref timeFrame, value); }
        
    /// <summary>
    /// Sets the title.
    /// </summary>
    public string Title { get => title; set => SetProperty(ref title, value); }
    
    /// <summary>
    /// Sets the title for the data.
    /// </summary>
    public string DataTitle { get => dataTitle; set => SetProperty(ref dataTitle, value); }
    
    /// <summary>
	/// Gets the data to display.
	/// </summary>
	public ObservableRangeCollection<TripStatisticsModel> Data => data;
    
    /// <summary>
    /// Sets the flag and subscribes before the first load, so from then on any change of active
    /// vehicle reloads the frame being shown.
    /// </summary>
    public async Task OnPageAppearingAsync()
    {
        isActive = true;
        vehicleManagementService.ActiveVehicleChanged += VehicleManagementServiceOnActiveVehicleChanged;
        await DisplayTimeFrameAsync();
    }

    /// <summary>
    /// Unsubscribes so the service no longer references this instance through the handler and no
    /// reloads run while the page is hidden.
    /// </summary>
    public Task OnPageDisappearingAsync()
    {
        isActive = false;
        vehicleManagementService.ActiveVehicleChanged -= VehicleManagementServiceOnActiveVehicleChanged;
        return Task.CompletedTask;
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;

    private bool GetIsActive() => isActive;

    /// <summary>
    /// Shows the statistics of the time frame, the chosen one when none is given.
    /// </summary>
    private async Task DisplayTimeFrameAsync(TimeFrame frame = null)
    {
        // The ??= fills frame from the field when no frame is passed, and assigning the property
        // raises change notification for it.
        TimeFrame = frame ??= timeFrame;
        // The all-trips frame is loaded per trip display item; any other frame is computed over
        // its time range and replaces Data in a single range call.
        if (frame.Unit == TimeFrameUnit.AllTrips)
        {
            await loadAllTripsForVehicleAsync();
        }
        else
        {
            var tripStatistics = await tripManager.CalculateStatisticsByTimeRangeAsync(frame);
            data.ReplaceRange(tripStatistics.ToTripStatisticsModels(vehicleManagementService.GetActiveVehicle(), unitSystemProvider.UnitSystem));
            setTitles(tripStatistics);
        }
        // Runs after loading, so Title shows the frame even when loadAllTripsForVehicleAsync
        // returned early while busy or failed and left the loading text.
        Title = frame.ToString();
    }

    private void setTitles(TripStatisticsCollection tripStatistics)
    {
        // Reads the field, so callers must set TimeFrame before calling. DataTitle is NoDataTitle
        // when there is no start time. Otherwise it is the range, formatted with the current
        // culture, with the present-time text when there is no end time.
        Title = timeFrame.ToString();
        DataTitle = tripStatistics.TripStartTime == null
        ? AppResources.NoDataTitle
        : string.Format(CultureInfo.CurrentCulture, AppResources.TimeRangeFormat,
            tripStatistics.TripStartTime.ToString(),
            tripStatistics.TripEndTime == null ? AppResources.PresentTimeText : tripStatistics.TripEndTime.ToString());
    }
    
    /// <summary>
    /// An async void event handler: nothing awaits it, so exceptions are caught here and shown
    /// through the error service rather than escaping.
    /// </summary>
    private async void VehicleManagementServiceOnActiveVehicleChanged(object sender, VehicleEventArgs e)
    {
        try
        {
            if (GetIsActive())
            {
                await DisplayTimeFrameAsync();
            }
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, this.GetType().FullName);
        }
    }
    
    /// <summary>
    /// Displays the previous time frame.
    /// </summary>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    [RelayCommand]
    public async Task DisplayPreviousTimeFrameAsync() => await DisplayTimeFrameAsync(timeFrame.GetPrevious());
    
    /// <summary>
    /// Displays the next time frame.
    /// </summary>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    [RelayCommand]
    public async Task DisplayNextTimeFrameAsync() => await DisplayTimeFrameAsync(timeFrame.GetNext());
    
    /// <summary>
    /// Displays the previous time period.
    /// </summary>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    [RelayCommand]
    public async Task DisplayPreviousTimePeriodAsync()
    {
        // Returns without any effect while another load is running.
        if (IsBusy) { return; }
        
        try
        {
            IsBusy = true;
            
            Title = AppResources.LoadingEllipsis;
            DataTitle = AppResources.LoadingEllipsis;
            
            data.Clear();
            
            var currentTimeFrame = timeFrame;
            
            // Keeps stepping back until a period yields at least one model, so periods without
            // models are skipped. For example, if the first earlier period is empty and the second
            // is not, the counter grows by 2 and the view stops two steps back.
            while (data.Count == 0)
            {
                var previousTimeFrame = currentTimeFrame.GetPrevious();
                
                // The period shown becomes the time frame, so the next press steps back from it.
                TimeFrame = currentTimeFrame = previousTimeFrame;
                // The counter records how many steps the view sits behind the time frame chosen,
                // and stepping forward relies on it.
                numberOfPreviousTimesFrames++;
                
                var tripStatistics = await tripManager.CalculateStatisticsByTimeRangeAsync(previousTimeFrame);
                
                var currentUnitSystem = unitSystemProvider.UnitSystem;
                
                var vehicle = vehicleManagementService.GetActiveVehicle();
                
                var modelCollection = tripStatistics.ToTripStatisticsModels(vehicle, currentUnitSystem);
                
                // Appends to the collection cleared above; since the loop ends on the first
                // non-empty result, Data holds that one period's models.
                data.AddRange(modelCollection);
                setTitles(tripStatistics);
            }
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, this.GetType().FullName);
        }
        finally
        {
            IsBusy = false;
        }
    }
    
    /// <summary>
    /// Displays the next time period. If the time frame is the current period, this method stops.
    /// </summary>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    [RelayCommand]
    public async Task DisplayNextTimePeriodAsync()
    {
        if (IsBusy) { return; }
        
        // A zero counter means the chosen period itself is shown, so there is nothing to step
        // forward to.
        if (numberOfPreviousTimesFrames == 0) { return; }
        
        try
        {
            IsBusy = true;
            
            Title = AppResources.LoadingEllipsis;
            DataTitle = AppResources.LoadingEllipsis;
            
            data.Clear();
            
            // Stepping forward starts from the time frame, the period currently shown.
            var currentTimeFrame = timeFrame;
            
            // The bound is reread each pass while the counter drops. A counter of 1 runs once and
            // ends at 0, 2 runs twice and ends at 0, and 3 runs twice and leaves 1, so the loop
            // runs floor(n/2)+1 times.
            for (var i = 0; i <= numberOfPreviousTimesFrames; i++)
            {
                var previousTimeFrame = currentTimeFrame.GetNext();
                
                TimeFrame = currentTimeFrame = previousTimeFrame;
                numberOfPreviousTimesFrames--;
                
                var tripStatistics = await tripManager.CalculateStatisticsByTimeRangeAsync(previousTimeFrame);
                
                var currentUnitSystem = unitSystemProvider.UnitSystem;
                
                var vehicle = vehicleManagementService.GetActiveVehicle();
                
                var modelCollection = tripStatistics.ToTripStatisticsModels(vehicle, currentUnitSystem);
                
                // Appends the models of every period passed through without clearing between
                // passes, while the titles end up describing the last period.
                data.AddRange(modelCollection);
                setTitles(tripStatistics);
            }
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, this.GetType().FullName);
        }
        finally
        {
            IsBusy = false;
        }
    }
    
    private async Task loadAllTripsForVehicleAsync()
    {
        // When busy, returns with Data unchanged, so callers relying on this reload get none;
        // DisplayTimeFrameAsync still sets Title afterwards.
        if (IsBusy) { return; }
        
        try
        {
            IsBusy = true;
            
            Title = AppResources.LoadingEllipsis;
            DataTitle = AppResources.LoadingEllipsis;
            
            data.Clear();
            
            var vehicle = vehicleManagementService.GetActiveVehicle();
            
            // A local iterator: CalculateStatistics runs only when ToDictionary enumerates it,
            // TripGroups is copied to an array first, and only trips whose vehicle Id matches the
            // active vehicle's are yielded.
            IEnumerable<Trip> getTrips()
            {
                var tripStatistics = tripManager.CalculateStatistics();
                
                foreach (var tripGroup in tripStatistics.TripGroups.ToArray())
                {
                    foreach (var trip in tripGroup.Trips.Where(trip => trip.Vehicle.Id == vehicle.Id))
                    {
                        yield return trip;
                    }
                }
            }
            
            // Keyed by start time, so two trips with the same start time make ToDictionary throw,
            // and the catch below reports that as an error.
            var dictionary = getTrips().ToDictionary(k => k.StartTime, v => v);
            
            // The all-trips item comes first, so the array always has at least one element and
            // index 0 is the fallback selection.
            tripDisplayItemsForActiveVehicle = [
                new AllTripsDisplayItem(dictionary),
                .. tripManager.GetRanges(dictionary.Values)
            ];
            
            // IndexOf compares with Equals and returns -1 when tripDisplayItem is null, as on the
            // first load, or when it is not among the rebuilt items.
            var indexOfFrame = Array.IndexOf(tripDisplayItemsForActiveVehicle, tripDisplayItem);
            
            // The selection stays on the previously shown item, rebuilt with the trips now known.
            var index = indexOfFrame;
            
            if (0 > index)
            {
                tripDisplayItem = tripDisplayItemsForActiveVehicle.FirstOrDefault();
            }
            else
            {
                tripDisplayItem = tripDisplayItemsForActiveVehicle[index];
            }
            
            var tripStatistics = await tripManager
                .CalculateStatisticsbyTripsAsync(tripDisplayItem.Trips);
            
            var currentUnitSystem = unitSystemProvider.UnitSystem;
            
            var modelCollection = tripStatistics.ToTripStatisticsModels(vehicle, currentUnitSystem);
            
            data.AddRange(modelCollection);
            setTitles(tripStatistics);
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, this.GetType().FullName);
        }
        finally
        {
            IsBusy = false;
        }
    }
    
    /// <summary>
    /// Displays the next trip item.
    /// </summary>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    [RelayCommand]
    public async Task DisplayNextTripItemAsync()
    {
        try
        {
            if (IsBusy) { return; }
            
            IsBusy = true;
            
            try
            {
                Title = AppResources.LoadingEllipsis;
                DataTitle = AppResources.LoadingEllipsis;
                
                data.Clear();
                
                var vehicle = vehicleManagementService.GetActiveVehicle();
                
                // IndexOf throws when the array has never been built, and the inner catch reports
                // it; an unmatched item gives -1, which makes the target index 0.
                var indexOfFrame = Array.IndexOf(tripDisplayItemsForActiveVehicle, tripDisplayItem);
                
                var targetIndexMod1 = indexOfFrame + 1;
                
                // Clamped, not wrapped: with 3 items and index 2 current, the target 3 equals the
                // length, so index 2 is computed and shown again.
                var index = targetIndexMod1 == tripDisplayItemsForActiveVehicle.Length
                    ? tripDisplayItemsForActiveVehicle.Length - 1
                    : targetIndexMod1;
                
                tripDisplayItem = tripDisplayItemsForActiveVehicle[index];
                
                var tripStatistics = await tripManager
                    .CalculateStatisticsbyTripsAsync(tripDisplayItem.Trips);
                
                var currentUnitSystem = unitSystemProvider.UnitSystem;
                
                var modelCollection = tripStatistics.ToTripStatisticsModels(vehicle, currentUnitSystem);
                
                data.AddRange(modelCollection);
                setTitles(tripStatistics);
            }
            catch (Exception ex)
            {
                await errorService.ShowError(ex, this.GetType().FullName);
            }
            finally
            {
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            // Covers exceptions raised from the inner catch or finally, such as a failure in the
            // error service itself.
            await errorService.ShowError(ex, this.GetType().FullName);
        }
    }
    
    /// <summary>
    /// Displays the time frame selector.
    /// </summary>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    [RelayCommand]
    public async Task DisplayTimeFrameSelectorAsync()
    {
        // One option per entry of TimeFrame.All, labelled by its ToString and carrying the frame
        // itself as the option.
        var timeFrames = TimeFrame.All
        .Select(item => new SingleOptionItem(item.ToString(), item));
        
        var result = await dialogService.DisplaySingleOptionSelector(AppResources.SelectTimeFrame, timeFrames.ToArray());
        
        // A null result or an option that is not a TimeFrame leaves everything unchanged.
        if (result?.Option is TimeFrame type)
        {
            TimeFrame = type;
            
            // The all-trips frame goes straight to the trip-item loader and keeps the step
            // counter; any other frame resets the counter, since it becomes the new reference for
            // stepping.
            if (type == TimeFrame.AllTrips)
            {
                await loadAllTripsForVehicleAsync();
            }
            else
            {
                numberOfPreviousTimesFrames = 0;
                await DisplayTimeFrameAsync(type);
            }
        }
    }
    
    /// <summary>
    /// Displays the trip item selector.
    /// </summary>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    [RelayCommand]
    public async Task DisplayTripItemSelectorAsync()
    {
        // Null-conditional, so before the trip items are built the selector receives an empty
        // array.
        IEnumerable<SingleOptionItem> tripItems() => tripDisplayItemsForActiveVehicle?.Select(item =>
        {
            return new SingleOptionItem(item.Content.ToString(), item);
        });
        
        var result = await dialogService.DisplaySingleOptionSelector(AppResources.SelectTrip, tripItems()?.ToArray() ?? []);
        
        if (result?.Option is TripDisplayItem type)
        {
            tripDisplayItem = type;
            
            // Data is cleared only after the statistics arrive, so the previous models stay
            // visible while they are computed.
            var tripStatistics = await tripManager
                .CalculateStatisticsbyTripsAsync(type.Trips);
            
            var currentUnitSystem = unitSystemProvider.UnitSystem;
            
            var vehicle = vehicleManagementService.GetActiveVehicle();
            
            var modelCollection = tripStatistics.ToTripStatisticsModels(vehicle, currentUnitSystem);
            
            data.Clear();
            data.AddRange(modelCollection);
            setTitles(tripStatistics);
        }
    }
}
