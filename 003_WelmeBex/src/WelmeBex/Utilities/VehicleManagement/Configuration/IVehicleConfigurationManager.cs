namespace WelmeBex.Utilities.VehicleManagement.Configuration;

/// <summary>
/// Keeps the configuration files that belong to one vehicle.
/// </summary>
public interface IVehicleConfigurationManager
{
    /// <summary>
    /// The folder that holds the vehicle's configuration files.
    /// </summary>
    string GetVehicleConfigurationDirectory(Vehicle vehicle);
}
