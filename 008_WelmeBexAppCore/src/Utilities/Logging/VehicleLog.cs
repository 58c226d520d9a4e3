using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// The vehicle that a log is written for; its logs go into a folder named after it.
/// </summary>
public class VehicleLog
{
    public VehicleLog(Vehicle vehicle)
    {
        Vehicle = vehicle ?? throw new ArgumentNullException(nameof(vehicle));
    }

    public Vehicle Vehicle { get; }

    /// <summary>
    /// The vehicle's name with the characters a file name can't hold replaced.
    /// </summary>
    public string FolderName => string.Join("_", (string.IsNullOrWhiteSpace(Vehicle.Description) ? Vehicle.Id : Vehicle.Description).Split(Path.GetInvalidFileNameChars()));

    public static bool TryCreate(Vehicle vehicle, out VehicleLog vehicleLog)
    {
        vehicleLog = vehicle == null ? null : new VehicleLog(vehicle);
        return vehicleLog != null;
    }
}
