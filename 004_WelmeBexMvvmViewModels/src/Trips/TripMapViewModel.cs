using Microsoft.Maui.ApplicationModel;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.AppCore.Maps;
using WelmeBex.Utilities.Locations;
using System.Collections.Generic;

namespace WelmeBex.Mvvm.ViewModels.Trips
{
  /// <summary>
  /// Provides a view model for loading and displaying trips on a map.
  /// </summary>
  public class TripMapViewModel
  {
    private readonly ITripManager tripManager;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    private readonly HashSet<TripEventType> eventTypesFilter;

    /// <summary>
    /// Only these event types are requested and drawn as pins.
    /// </summary>
    private readonly TripEventType[] EventTypes =
    {
      TripEventType.Accelerate, TripEventType.Brake, TripEventType.Corner
    };

    /// <summary>
    /// Initializes an instance of the <see cref="TripMapViewModel"/> class.
    /// </summary>
    /// <param name="tripManager">The trip manager.</param>
    /// <param name="dialogService">The dialog service.</param>
    /// <param name="errorService">The error service.</param>
    public TripMapViewModel(ITripManager tripManager, IDialogService dialogService, IErrorService errorService)
    {
      this.tripManager = tripManager;
      this.dialogService = dialogService;
      this.errorService = errorService;
      this.eventTypesFilter = new HashSet<TripEventType>(EventTypes);
    }

    /// <summary>
    /// This method draws their location onto their assigned pin, and then adds it to the map.
    /// Once all of the pins are added, the map is zoomed to it's maximum level while
    /// still capturing each pin in the map's view.
    /// </summary>
    /// <param name="trip">The trip to load on the map.</param>
    /// <param name="renderer">The map renderer.</param>
    public async Task<bool> LoadTripOnMapAsync(Trip trip, IMapRenderer renderer)
    {
      var tripEvents = await trip.GetEventsAsync(this.eventTypesFilter)
        .ConfigureAwait(true);

      // The map bounds come from the trip's own extents, not from the pins, so recentring frames
      // the whole trip even when some events are skipped.
      double minLatitude = trip.MinLatitude;
      double maxLatitude = trip.MaxLatitude;
      double minLongitude = trip.MinLongitude;
      double maxLongitude = trip.MaxLongitude;
      var mapPins = new List<IMapPin>();

      renderer.ClearAsync();

      foreach (var tripEvent in tripEvents)
      {
        var position = tripEvent.GetPosition();
        // Events with a zero position have no usable location and get no pin.
        if (position.IsZero())
        {
          continue;
        }

        var mapPin = tripEvent.GetMapPin();

        // Events that yield no pin are left out and do not count toward mapPinCount.
        if (mapPin != null)
        {
          mapPins.Add(mapPin);
        }
      }

      // NOTE: On Android mapping API, waiting for the returned task from RecenterMap to complete causes deadlock.
      //       Preferably we would await RecenterMap returned task and not wait for the actual command to complete.
      //       Currently on Android we have no choice but to run the command early without waiting for the returned task.
      //       On windows, we let the task run normally for smoother and better UX.

      var mapPinCount = mapPins.Count;
      // With no pins the map is cleared but not recentred.
      if(mapPinCount > 0)
      {
        renderer.AddPinsAsync(mapPins);

        await MainThread.InvokeOnMainThreadAsync(() =>
        {
          // The recenter task is discarded rather than awaited, so the method returns before the
          // map finishes moving.
          renderer.MoveToRegion(new Location(new(minLatitude, minLongitude)), new Location(new(maxLatitude, maxLongitude)));
        }).ConfigureAwait(false);
      }

      // Always returns true; an empty trip still counts as loaded.
      return true;
    }
  }
}
