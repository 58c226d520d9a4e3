namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// The application's vehicles and their databases.
/// </summary>
public interface IVehicleManagementBase
{
    /// <summary>
    /// The stored vehicle profiles; null until InitializeAsync has run.
    /// </summary>
    VehicleDatabase VehicleDatabase { get; }

    /// <summary>
    /// The profile in use, or null when there is none.
    /// </summary>
    Vehicle ActiveVehicle { get; }

    event EventHandler<VehicleEventArgs> ActiveVehicleChanged;

    /// <summary>
    /// Opens the vehicles database in the folder and selects the initial vehicle.
    /// </summary>
    Task InitializeAsync(string databaseDirectory, string packageName);

    Vehicle GetActiveVehicle();

    Task SetActiveVehicle(Vehicle vehicle);

    List<Vehicle> GetVehicles();

    /// <summary>
    /// Adds and stores a new profile; it doesn't become the active one.
    /// </summary>
    Vehicle AddNewVehicle(string vin, int year, string make, string model, string option);

    /// <summary>
    /// Stores the changes made to the active profile.
    /// </summary>
    void SaveVehicles();

    void DeleteVehicle(Vehicle vehicle);

    /// <summary>
    /// Makes the stored active profile the active one, else the first profile; with none, no
    /// profile is active.
    /// </summary>
    void SelectInitialVehicle();
}
