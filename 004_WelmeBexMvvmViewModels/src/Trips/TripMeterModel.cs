using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.TripManagement.Extensions;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips
{
  /// <summary>
  /// Provides a view model for a trip meter instance.
  /// </summary>
  public class TripMeterModel : ObservableViewModel
  {
    private readonly VehicleTripMeterState tripMeterState;
    private readonly TripMeter tripMeter;
    private readonly Vehicle vehicle;

    private readonly string name;
    private string distance;
    private string fuel;
    private string fuelEconomy;
    private EconomyRating fuelEconomyRating;
    private string electricEnergyEconomy;
    private string electricEnergyConsumed;
    private EconomyRating electricEnergyEconomyRating;
    private readonly bool displayElectricEnergyData;
    private readonly bool displayFuelData;

    /// <summary>
    /// Initializes an instance of the <see cref="TripMeterModel"/> class.
    /// </summary>
    /// <param name="name">The trip meter name.</param>
    /// <param name="tripMeterState">The trip meter state for the vehicle startup trip meter.</param>
    /// <param name="tripMeter">The trip meter.</param>
    internal TripMeterModel(string name, VehicleTripMeterState tripMeterState, TripMeter tripMeter)
    {
      this.name = name;
      // Both display flags default to true; object initializers override them.
      displayElectricEnergyData = true;
      displayFuelData = true;
      this.tripMeterState = tripMeterState;
      this.tripMeter = tripMeter;
      // The startup meter gets a new Vehicle, as it has no real vehicle of its own.
      vehicle = new Vehicle();
    }

    /// <summary>
    /// Initializes an instance of the <see cref="TripMeterModel"/> class.
    /// </summary>
    /// <param name="name">The trip meter name.</param>
    /// <param name="tripMeterState">The trip meter state for the vehicle total mileage trip meter.</param>
    /// <param name="vehicle">The vehicle instance.</param>
    internal TripMeterModel(string name, VehicleTripMeterState tripMeterState, Vehicle vehicle)
    {
      this.name = name;
      displayElectricEnergyData = true;
      displayFuelData = true;
      this.tripMeterState = tripMeterState;
      // The total meter reads from the state's current trip meter rather than a separate one.
      this.tripMeter = tripMeterState.CurrentTripMeter;
      this.vehicle = vehicle;
      // Marks this meter as the total mileage meter, which the reset command skips and a vehicle
      // change resets through Reset.
      IsTotalMeter = true;
    }

    /// <summary>
    /// Gets the trip meter state for this trip.
    /// </summary>
    internal VehicleTripMeterState TripMeterState => this.tripMeterState;

    /// <summary>
    /// Gets the trip meter.
    /// </summary>
    internal TripMeter TripMeter => this.tripMeter;

    /// <summary>
    /// Gets the vehicle instance.
    /// </summary>
    internal Vehicle Vehicle => this.vehicle;

    /// <summary>
    /// Gets a flag that indicates whether or not this trip meter represents a vehicle's totat mileage.
    /// </summary>
    internal bool IsTotalMeter { get; }

    /// <summary>
    /// Gets the name of the trip meter.
    /// </summary>
    public string Name => this.name;

    /// <summary>
    /// Gets the trip meter's distance since the last reset.
    /// </summary>
    public string Distance
    {
      get => this.distance;
      private set => SetProperty(ref this.distance, value);
    }

    /// <summary>
    /// Gets the trip meter's fuel level since the last reset.
    /// </summary>
    public string Fuel
    {
      get => this.fuel;
      private set => SetProperty(ref this.fuel, value);
    }

    /// <summary>
    /// Gets the trip meter's fuel economy measure since the last reset.
    /// </summary>
    public string FuelEconomy
    {
      get => this.fuelEconomy;
      private set => SetProperty(ref this.fuelEconomy, value);
    }

    /// <summary>
    /// Gets the rating for the trip's fuel economy.
    /// </summary>
    public EconomyRating FuelEconomyRating
    {
      get => this.fuelEconomyRating;
      private set => SetProperty(ref this.fuelEconomyRating, value);
    }

    /// <summary>
    /// Gets the trip meter's electric energy economy measure since the last reset.
    /// </summary>
    public string ElectricEnergyEconomy
    {
      get => this.electricEnergyEconomy;
      private set => SetProperty(ref this.electricEnergyEconomy, value);
    }

    /// <summary>
    /// Gets the trip meter's electric energy consumed since the last reset.
    /// </summary>
    public string ElectricEnergyConsumed
    {
      get => this.electricEnergyConsumed;
      private set => SetProperty(ref this.electricEnergyConsumed, value);
    }

    /// <summary>
    /// Gets the rating for the trip's electric energy economy.
    /// </summary>
    public EconomyRating ElectricEnergyEconomyRating
    {
      get => this.electricEnergyEconomyRating;
      private set => SetProperty(ref this.electricEnergyEconomyRating, value);
    }

    /// <summary>
    /// Gets a flag that indicates whether or not the trip's electric energy data should be displayed.
    /// </summary>
    public bool DisplayElectricEnergyData
    {
      get => this.displayElectricEnergyData;
      init => this.displayElectricEnergyData = value;
    }

    /// <summary>
    /// Gets a flag that indicates whether or not the trip's fuel data should be displayed.
    /// </summary>
    public bool DisplayFuelData
    {
      get => this.displayFuelData;
      init => this.displayFuelData = value;
    }

    /// <summary>
    /// Refreshes the trip with new stats.
    /// </summary>
    /// <param name="unitSystemProvider">The unit system provider.</param>
    internal void Refresh(IUnitSystemProvider unitSystemProvider)
    {
      // All display strings come from one snapshot, so the figures stay consistent with each
      // other.
      var tripData = TripMeter.GetData(unitSystemProvider);
      Distance = tripData.DistanceString;
      Fuel = tripData.FuelString;
      FuelEconomy = tripData.FuelEconomyString;
      FuelEconomyRating = tripData.FuelEconomyRating;
      ElectricEnergyEconomy = tripData.ElectricEnergyEconomyString;
      ElectricEnergyConsumed = tripData.ElectricEnergyString;
      ElectricEnergyEconomyRating = tripData.ElectricEnergyEconomyRating;
    }

    /// <summary>
    /// Resets the trip meter.
    /// </summary>
    /// <param name="unitSystemProvider">The unit system provider.</param>
    internal void Reset(IUnitSystemProvider unitSystemProvider)
    {
      // Resetting restarts broadcasting on the state with this model's vehicle for the total meter,
      // or resets the startup trip meter, then refreshes so the UI shows the cleared values at once.
      if (this.IsTotalMeter)
        this.TripMeterState.StartBroadcasting(this.Vehicle!);
      else
        this.TripMeter.Reset();
      Refresh(unitSystemProvider);
    }
  }
}
