/*
 * Wraps a Trip as a bindable list item that can be grouped. Its text properties are read from the
 * trip on every get and formatted with TripFormat, using the provider's current unit system. An
 * expandable details view pages through indices 0 to 3 with next and previous commands. Whenever
 * the page index or the details visibility changes, both commands' can-execute state is re-raised
 * on the main thread.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.TripManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips;

public partial class TripModel : ObservableViewModel, IGroupableItem
{
  private readonly IUnitSystemProvider unitSystemProvider;
  private Trip trip;
  private TripTag tag;
  private bool isFirstItem;
  private bool isLastItem;
  private bool displayTripDetails;
  private int detailPageIndex;

  private readonly bool displayElectricEnergyData;
  private readonly bool displayFuelData;
  private readonly string currencySymbol;

  /// <summary>
  /// Only the trip and unit provider come through here; the required display flags and currency
  /// symbol must be set in the object initializer.
  /// </summary>
  internal TripModel(Trip trip, IUnitSystemProvider unitSystemProvider)
  {
    this.trip = trip;
    this.unitSystemProvider = unitSystemProvider;
  }

  /// <summary>
  /// Every figure is read from the trip, so a new trip refreshes them all.
  /// </summary>
  public Trip Trip
  {
    get => trip;
    internal set
    {
      trip = value;
      RaisePropertyChanged(string.Empty);
    }
  }

  /// <summary>
  /// The trip's summaries and details were read.
  /// </summary>
  public bool DataLoaded { get; internal set; }

  public string Note => trip.Note;

  public TripTag Tag => trip.Tag;
  /// <summary>
  /// Grouping uses the culture's short date of the start time, so trips starting on the same local
  /// day fall into one group.
  /// </summary>
  public string GroupName => Date;

  public bool IsFirstItem { get; internal set; }
  public bool IsLastItem { get; internal set; }

  public string PlacemarkStart { get; }
  public string PlacemarkEnd { get; }

  public string Date => trip.StartTime.ToString("d");

  public string StartTime => trip.StartTime.ToString("t");
  public string EndTime => trip.EndTime.ToString("t");

  public string Duration => TripFormat.Duration(trip.Duration);

  /// <summary>
  /// The unit system is read at each get, so a changed provider setting shows up the next time
  /// bindings reread Distance.
  /// </summary>
  public string Distance => TripFormat.Distance(trip.Distance, unitSystemProvider.UnitSystem);

  public bool DisplayTripDetails
  {
    get => displayTripDetails;
    internal set
    {
      if (displayTripDetails == value)
        return;

      displayTripDetails = value;
      // Collapsing the details always resets to the first page, so reopening starts at page 0.
      if (!displayTripDetails)
        detailPageIndex = 0;

      UpdateMoveCommandsCanExecute();

      RaisePropertyChanged();
      // Index listeners are notified here because the collapse above may have reset the index
      // without going through its setter.
      RaisePropertyChanged(nameof(DetailPageIndex));
    }
  }

  public int DetailPageIndex
  {
    get => detailPageIndex;
    set
    {
      if (detailPageIndex == value)
        return;

      // No clamping is done here; staying within 0 to 3 relies on the commands' CanExecute checks.
      detailPageIndex = value;
      UpdateMoveCommandsCanExecute();

      RaisePropertyChanged();
    }
  }

  public string Fuel { get; }
  public string FuelEconomy { get; }
  public EconomyRating FuelEconomyRating { get; }

  public string ElectricEnergyEconomy { get; }
  public string ElectricEnergyConsumed { get; }
  public EconomyRating ElectricEnergyEconomyRating { get; }

  public string DurationIdling => TripFormat.Duration(trip.DurationIdling);
  public bool HasStops => trip.NumberOfStops > 0;
  public string NumberOfStops => trip.NumberOfStops.ToString();
  public string DurationStopped => TripFormat.Duration(trip.DurationStopped);

  public string FuelCost { get; }

  public string ElectricEnergyCost { get; }

  public required bool DisplayElectricEnergyData { init; get; }
  public required bool DisplayFuelData { init; get; }
  public required string CurrencySymbol { init; get; }

  /// <summary>
  /// Both checks are false while details are hidden. For example, at index 3 only Previous is
  /// enabled, and at index 0 only Next is.
  /// </summary>
  public bool CanMoveToNextDetailPage => detailPageIndex < 3 && displayTripDetails;
  public bool CanMoveToPreviousDetailPage => detailPageIndex > 0 && displayTripDetails;

  [RelayCommand(CanExecute = nameof(CanMoveToNextDetailPage))]
  private void NextDetailPage()
  {
    // This goes through the property so that bindings get the change notification.
    ++DetailPageIndex;
    UpdateMoveCommandsCanExecute();
  }

  [RelayCommand(CanExecute = nameof(CanMoveToPreviousDetailPage))]
  private void PreviousDetailPage()
  {
    --DetailPageIndex;
    UpdateMoveCommandsCanExecute();
  }

  /// <summary>
  /// The command notifications run on the main thread, at once when the caller is on it, as the
  /// buttons bound to the commands update there.
  /// </summary>
  private void UpdateMoveCommandsCanExecute()
  {
    MainThread.BeginInvokeOnMainThread(() =>
                 {
                   NextDetailPageCommand.NotifyCanExecuteChanged();
                   PreviousDetailPageCommand.NotifyCanExecuteChanged();
                 });
  }

  /// <summary>
  /// Tag reads trip.Tag live, so callers that change the tag in place use this to make bindings
  /// reread it.
  /// </summary>
  internal void NotifyTagChanged()
  {
    RaisePropertyChanged(nameof(Tag));
  }
}
