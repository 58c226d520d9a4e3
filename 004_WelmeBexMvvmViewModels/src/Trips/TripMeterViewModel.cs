using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips
{
  /// <summary>
  /// This class hosts a collection of <see cref="TripMeter"/> objects in
  /// support of a user interface that provides the user with the ability
  /// to reset meter stats.
  /// </summary>
  public partial class TripMeterViewModel : ILifecycleResponder
  {
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly IPIDMonitor pidMonitor;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    private readonly ObservableRangeCollection<TripMeterModel> tripMeters;
    private readonly RefreshLimiter refreshLimiter;

    /// <summary>
    /// Initializes an instance of the <see cref="TripMeterViewModel"/> class.
    /// </summary>
    /// <param name="unitSystemProvider">The unit system provider.</param>
    /// <param name="pidMonitor">The pid monitor instance.</param>
    /// <param name="vehicleManagementService">The vehicle management service.</param>
    /// <param name="dialogService">The dialog service.</param>
    /// <param name="errorService">The error service.</param>
    public TripMeterViewModel(IUnitSystemProvider unitSystemProvider, IPIDMonitor pidMonitor,
      IVehicleManagementService vehicleManagementService, IDialogService dialogService, IErrorService errorService)
    {
      this.unitSystemProvider = unitSystemProvider;
      this.pidMonitor = pidMonitor;
      this.vehicleManagementService = vehicleManagementService;
      this.dialogService = dialogService;
      this.errorService = errorService;

      this.tripMeters = new ObservableRangeCollection<TripMeterModel>();
      // Meters are built once from the vehicle current at construction time; a later vehicle
      // change resets them and rebuilds only the total meter for the new vehicle.
      createTripMeters();
      // Limits trip meter refreshes to at most one every 500 ms; DateTime.MinValue makes the first
      // frame refresh.
      this.refreshLimiter = new RefreshLimiter(TimeSpan.FromMilliseconds(500), DateTime.MinValue);
    }

    /// <summary>
    /// Gets a reference to the collection of trip meters that are bound to and displayed in the user interface.
    /// </summary>
    public ObservableRangeCollection<TripMeterModel> TripMeters => this.tripMeters;

    public Task OnPageAppearingAsync()
    {
      pidMonitor.PIDFrameCompleted += PidMonitor_PIDFrameCompleted;
      vehicleManagementService.ActiveVehicleChanged += VehicleManagementService_ActiveVehicleChanged;
      foreach (var meter in TripMeters)
      {
        meter.Refresh(unitSystemProvider);
      }
      return Task.CompletedTask;
    }

    public Task OnPageDisappearingAsync()
    {
      pidMonitor.PIDFrameCompleted -= PidMonitor_PIDFrameCompleted;
      vehicleManagementService.ActiveVehicleChanged -= VehicleManagementService_ActiveVehicleChanged;
      return Task.CompletedTask;
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;

    /// <summary>
    /// Creates the trip meters.
    /// </summary>
    private void createTripMeters()
    {
      var currentVehicle = vehicleManagementService.CurrentVehicle;
      // Without a current vehicle each startup meter gets its own new state built from the current
      // control log trip.
      var firstStartupStats = currentVehicle?.FirstStartupStats ?? new VehicleTripMeterState(vehicleManagementService.CurrentControlLogTrip);
      var lastStartupStats = currentVehicle?.LastStartupStats ?? new VehicleTripMeterState(vehicleManagementService.CurrentControlLogTrip);

      this.tripMeters.AddRange(new[]
      {
        new TripMeterModel(VehicleTripMeterState.FirstStartupCaption, firstStartupStats,
          firstStartupStats.AccumulatedTripMeter)
        {
          DisplayFuelData = true,
          DisplayElectricEnergyData = true
        },
        new TripMeterModel(VehicleTripMeterState.LastStartupCaption, lastStartupStats,
          lastStartupStats.AccumulatedTripMeter)
        {
          DisplayFuelData = true,
          DisplayElectricEnergyData = true
        },
        createTotalMeter(currentVehicle)
      });
    }

    /// <summary>
    /// Creates the total meter of the vehicle.
    /// </summary>
    private TripMeterModel createTotalMeter(Vehicle? currentVehicle)
    {
      // Without a current vehicle the total meter uses the service's total stats and a null
      // vehicle.
      var totalStats = currentVehicle?.MileageStats ?? vehicleManagementService.TotalMileageStats;

      return new TripMeterModel("Total Mileage", totalStats, currentVehicle)
      {
        DisplayFuelData = false,
        DisplayElectricEnergyData = false
      };
    }

    /// <summary>
    /// Event handler for the <see cref="PIDMonitor.PIDFrameCompleted"/> event.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">A <see cref="PIDFrameCompletedEventArgs"/> that represents the frame of monitored PIDs that were completed.</param>
    private void PidMonitor_PIDFrameCompleted(object? sender, PIDFrameCompletedEventArgs e)
    {
      try
      {
        // Frames arrive often; the limiter keeps refreshes from running on every frame.
        var shouldRefresh = refreshLimiter.ShouldTriggerATaskRun(DateTime.UtcNow);

        if (shouldRefresh)
        {
          foreach (var meter in TripMeters)
          {
            meter.Refresh(unitSystemProvider);
          }
        }
      }
      catch (Exception x)
      {
        // The ShowError task is not awaited because this handler is synchronous.
        errorService.ShowError(x);
      }
    }

    /// <summary>
    /// Event handler for the <see cref="VehicleManagementService.ActiveVehicleChanged"/> event.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">A <see cref="VehicleEventArgs"/> that represents the vehicle that changed.</param>
    private void VehicleManagementService_ActiveVehicleChanged(object? sender, VehicleEventArgs e)
    {
      for (var i = 0; i < TripMeters.Count; i++)
      {
        var meter = TripMeters[i];
        // The total meter resets through its state and refreshes; the others reset only their trip
        // meter and wait for the next refresh to show it.
        if (meter.IsTotalMeter)
        {
          meter = createTotalMeter(vehicleManagementService.CurrentVehicle);
          TripMeters[i] = meter;
          meter.Reset(unitSystemProvider);
        }
        else
        {
          meter.TripMeter.Reset();
        }
      }
    }

    #region Commands

    [RelayCommand]
    private async Task ResetTripMeterAsync(TripMeterModel? tripMeter)
    {
      try
      {
        // A null selection or the total meter is ignored, so total mileage cannot be reset from
        // the UI.
        if (tripMeter == null || tripMeter.IsTotalMeter)
        {
          return;
        }

        var confirmation = await dialogService.DisplayYesNoAlert("Reset Trip Meter",
          "Are you sure you would like to reset the select trip meter?");

        // Compared with false, so only an explicit no answer stops the reset.
        if (confirmation == false)
        {
          return;
        }

        tripMeter.Reset(unitSystemProvider);
      }
      catch (Exception x)
      {
        await errorService.ShowError(x);
      }
    }
    #endregion Commands
  }
}
