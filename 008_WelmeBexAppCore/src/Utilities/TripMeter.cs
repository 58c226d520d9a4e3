using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities;

/// <summary>
/// How a trip's fuel or energy economy compares.
/// </summary>
public enum EconomyRating
{
    None,
    Poor,
    Average,
    Good
}

/// <summary>
/// The distance driven since the meter was last reset, in kilometres, taken from the odometer.
/// </summary>
public class TripMeter
{
    private double start = Odometer();

    /// <summary>
    /// The distance driven while the app read the vehicle, in kilometres; the distance calculator
    /// sets it.
    /// </summary>
    public static Func<double> Odometer { get; set; } = () => 0;

    public double Distance => Odometer() - start;

    public void Reset() => start = Odometer();
}

/// <summary>
/// A trip meter's figures as they are shown.
/// </summary>
public record TripMeterData(string DistanceString, string FuelString, string FuelEconomyString, EconomyRating FuelEconomyRating,
    string ElectricEnergyEconomyString, string ElectricEnergyString, EconomyRating ElectricEnergyEconomyRating);

/// <summary>
/// The trip meters of a vehicle: the current trip's and one accumulated over its trips.
/// </summary>
public class VehicleTripMeterState(TripMeter currentTripMeter)
{
    public static string FirstStartupCaption => "Since First Startup";

    public static string LastStartupCaption => "Since Last Startup";

    public TripMeter CurrentTripMeter { get; } = currentTripMeter;

    public TripMeter AccumulatedTripMeter { get; } = new();

    /// <summary>
    /// Starts the meters again from the vehicle's present distance.
    /// </summary>
    public void StartBroadcasting(Vehicle vehicle)
    {
        CurrentTripMeter.Reset();
        AccumulatedTripMeter.Reset();
    }
}

/// <summary>
/// The trip meters of each vehicle and of the one being read, for as long as the app runs.
/// </summary>
public static class VehicleTripMeters
{
    private static readonly Dictionary<string, VehicleTripMeterState[]> states = [];
    private static readonly TripMeter controlLogTripMeter = new();
    private static readonly VehicleTripMeterState totalMileageStats = new(controlLogTripMeter);

    private static VehicleTripMeterState[] StatesOf(Vehicle vehicle)
    {
        lock (states)
        {
            return states.TryGetValue(vehicle.Id ?? string.Empty, out var vehicleStates) ? vehicleStates
                : states[vehicle.Id ?? string.Empty] = [new(new()), new(new()), new(new())];
        }
    }

    extension(Vehicle vehicle)
    {
        public VehicleTripMeterState FirstStartupStats => StatesOf(vehicle)[0];

        public VehicleTripMeterState LastStartupStats => StatesOf(vehicle)[1];

        public VehicleTripMeterState MileageStats => StatesOf(vehicle)[2];

        /// <summary>
        /// A vehicle with an engine (ICE or a hybrid) burns its fuel type; one driven by a battery
        /// (EV or a hybrid) is electric.
        /// </summary>
        public bool IsGasolinePowered => vehicle.PowertrainType is PowertrainType.ICE or PowertrainType.HEV or PowertrainType.PHEV or PowertrainType.EREV && vehicle.FuelType != WelmeBex.OBD2.UserFuelType.Diesel;

        public bool IsDieselPowered => vehicle.PowertrainType is PowertrainType.ICE or PowertrainType.HEV or PowertrainType.PHEV or PowertrainType.EREV && vehicle.FuelType == WelmeBex.OBD2.UserFuelType.Diesel;

        public bool IsElectric => vehicle.PowertrainType is PowertrainType.EV or PowertrainType.HEV or PowertrainType.PHEV or PowertrainType.EREV;
    }

    extension(IVehicleManagementService vehicleManagementService)
    {
        /// <summary>
        /// The vehicle being read: the active one.
        /// </summary>
        public Vehicle CurrentVehicle => vehicleManagementService.ActiveVehicle;

        public TripMeter CurrentControlLogTrip => controlLogTripMeter;

        public VehicleTripMeterState TotalMileageStats => totalMileageStats;
    }
}
