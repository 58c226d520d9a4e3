using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// Keeps the vehicle profiles in the vehicles database and tracks the active one, and the active
/// vehicle's enhanced-diagnostic items beside them. The app's vehicle management service derives
/// from it.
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

    /// <summary>
    /// The profiles keep no PID fingerprint, so no VIN is resolved from one.
    /// </summary>
    public string ResolveVinFromPidFingerprint(string multiPidHexResponse) => null;

    /// <summary>
    /// The profiles keep no supported PIDs, so offline there are none.
    /// </summary>
    public IEnumerable<PID> GetNumericSAEPIDs() => [];

    public IEnumerable<PID> GetSAEPIDs() => [];

    public bool HasPIDSupport => false;

    public IList<T> Load<T>() where T : class, IVehicleItem, new() => VehicleDatabase.LoadItems<T>(activeVehicle?.Id);

    public void Insert<T>(IEnumerable<T> items) where T : class, IVehicleItem, new() => VehicleDatabase.InsertItems(activeVehicle?.Id, items);

    public void Delete<T>(string id) where T : class, IVehicleItem, new() => VehicleDatabase.DeleteItems<T>(activeVehicle?.Id, id);

    public void Delete<T>() where T : class, IVehicleItem, new() => VehicleDatabase.DeleteItems<T>(activeVehicle?.Id, null);

    /// <summary>
    /// A module is no stored item here, and nothing calls this.
    /// </summary>
    public void Update(EnhancedModule module) => throw new NotSupportedException();

    /// <summary>
    /// Hooks for the app's service; nothing in the library raises them here.
    /// </summary>
    protected virtual void OnEnhancedDiagnosticSupportedPidScanRequired(EnhancedNetwork[] networks)
    {
    }

    protected virtual void OnIncompatibleDiagnosticDatabaseVersionDetected(IncompatibleDiagnosticDatabaseVersionEventArgs e)
    {
    }

    protected virtual void OnUnableToReadAndDetermineVinDueToUnsafeConditions()
    {
    }
}
