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
/// The distance driven since the app started or the meter was last reset, in kilometres, taken
/// from the odometer; a meter with a key keeps the odometer's reading at its start in the
/// preferences, so it counts on across the app's runs.
/// </summary>
public class TripMeter(string? key = null)
{
    private double start = key is not null && Microsoft.Maui.Storage.Preferences.Default.ContainsKey(key)
        ? Microsoft.Maui.Storage.Preferences.Default.Get(key, 0.0) : Keep(key, OdometerAtStartup);

    /// <summary>
    /// The distance driven while the app read the vehicle, in kilometres, in this run and the
    /// earlier ones; the distance calculator sets it, and its reading as the app started.
    /// </summary>
    public static Func<double> Odometer { get; set; } = () => 0;

    public static double OdometerAtStartup { get; set; }

    public double Distance => Odometer() - start;

    public void Reset() => start = Keep(key, Odometer());

    private static double Keep(string? key, double start)
    {
        if (key is not null)
            Microsoft.Maui.Storage.Preferences.Default.Set(key, start);
        return start;
    }
}

/// <summary>
/// A trip meter's figures as they are shown.
/// </summary>
public record TripMeterData(string DistanceString, string FuelString, string FuelEconomyString, EconomyRating FuelEconomyRating,
    string ElectricEnergyEconomyString, string ElectricEnergyString, EconomyRating ElectricEnergyEconomyRating);

/// <summary>
/// The trip meters of a vehicle: the current trip's and one accumulated over its trips.
/// </summary>
/// <remarks>
/// The accumulated meter is kept under the key, when one is given.
/// </remarks>
public class VehicleTripMeterState(TripMeter currentTripMeter, string? key = null)
{
    public static string FirstStartupCaption => "Since First Startup";

    public static string LastStartupCaption => "Since Last Startup";

    public TripMeter CurrentTripMeter { get; } = currentTripMeter;

    public TripMeter AccumulatedTripMeter { get; } = new(key);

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
/// The trip meters of each vehicle and of the one being read: those since the first startup and of
/// the total mileage are kept beyond the app's run.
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
            string id = vehicle.Id ?? string.Empty;
            return states.TryGetValue(id, out var vehicleStates) ? vehicleStates
                : states[id] = [new(new(), $"TripMeter.{id}.FirstStartup"), new(new()), new(new($"TripMeter.{id}.TotalMileage"))];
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
