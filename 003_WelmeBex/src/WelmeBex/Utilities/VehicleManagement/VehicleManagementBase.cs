namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// Keeps the vehicle profiles in the vehicles database and tracks the active one. The app's
/// vehicle management service derives from it.
/// </summary>
public abstract class VehicleManagementBase : IVehicleManagementBase
{
    private Vehicle activeVehicle;

    public VehicleDatabase VehicleDatabase { get; private set; }

    public Vehicle ActiveVehicle => activeVehicle;

    public event EventHandler<VehicleEventArgs> ActiveVehicleChanged;

    public Task InitializeAsync(string databaseDirectory, string packageName)
    {
        VehicleDatabase = new VehicleDatabase(databaseDirectory);

        SelectInitialVehicle();

        return Task.CompletedTask;
    }

    public Vehicle GetActiveVehicle() => activeVehicle;

    public Task SetActiveVehicle(Vehicle vehicle)
    {
        foreach (Vehicle stored in VehicleDatabase.FindAll().Where(v => v.IsActive && v.Id != vehicle?.Id))
        {
            stored.IsActive = false;
            VehicleDatabase.Save(stored);
        }

        if (vehicle != null)
        {
            vehicle.IsActive = true;
            VehicleDatabase.Save(vehicle);
        }

        activeVehicle = vehicle;
        ActiveVehicleChanged?.Invoke(this, new VehicleEventArgs(vehicle));

        return Task.CompletedTask;
    }

    public List<Vehicle> GetVehicles() => VehicleDatabase.FindAll();

    public Vehicle AddNewVehicle(string vin, int year, string make, string model, string option)
    {
        var vehicle = new Vehicle
        {
            Id = Guid.NewGuid().ToString("N"),
            VIN = vin,
            Year = year,
            Make = make,
            Model = model,
            Option = option,
        };

        VehicleDatabase.Save(vehicle);

        return vehicle;
    }

    public void SaveVehicles()
    {
        if (activeVehicle != null)
        {
            VehicleDatabase.Save(activeVehicle);
        }
    }

    public void DeleteVehicle(Vehicle vehicle)
    {
        VehicleDatabase.Delete(vehicle);

        if (activeVehicle?.Id == vehicle.Id)
        {
            activeVehicle = null;
        }
    }

    public void SelectInitialVehicle()
    {
        List<Vehicle> vehicles = VehicleDatabase.FindAll();

        _ = SetActiveVehicle(vehicles.FirstOrDefault(v => v.IsActive) ?? vehicles.FirstOrDefault());
    }
}
