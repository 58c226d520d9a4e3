using SQLite;
using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// The stored vehicle profiles, in the vehicles database (SQLite) in the app's database folder.
/// </summary>
public class VehicleDatabase
{
    public const string FileName = "Vehicles.db3";

    private readonly SQLiteConnection connection;

    public VehicleDatabase(string databaseDirectory)
    {
        Directory.CreateDirectory(databaseDirectory);
        connection = new SQLiteConnection(Path.Combine(databaseDirectory, FileName));
        connection.CreateTable<Vehicle>();
    }

    public event EventHandler<VehicleEventArgs> VehicleAdded;

    public event EventHandler<VehicleEventArgs> VehicleDeleted;

    public List<Vehicle> FindAll() => connection.Table<Vehicle>().ToList();

    /// <summary>
    /// The vehicle with that id, or null.
    /// </summary>
    public Vehicle FindById(string id) => connection.Find<Vehicle>(id);

    /// <summary>
    /// Stores the vehicle; a new one is announced with VehicleAdded.
    /// </summary>
    public void Save(Vehicle vehicle)
    {
        bool isNew = FindById(vehicle.Id) == null;

        connection.InsertOrReplace(vehicle);

        if (isNew)
        {
            VehicleAdded?.Invoke(this, new VehicleEventArgs(vehicle));
        }
    }

    public void Delete(Vehicle vehicle)
    {
        if (connection.Delete<Vehicle>(vehicle.Id) > 0)
        {
            VehicleDeleted?.Invoke(this, new VehicleEventArgs(vehicle));
        }
    }

    /// <summary>
    /// The items of that kind stored for the vehicle, each kind in its own table.
    /// </summary>
    public List<T> LoadItems<T>(string vehicleId) where T : class, IVehicleItem, new()
    {
        connection.CreateTable<T>();
        return connection.Table<T>().ToList().Where(item => item.VehicleId == vehicleId).ToList();
    }

    public void InsertItems<T>(string vehicleId, IEnumerable<T> items) where T : class, IVehicleItem, new()
    {
        connection.CreateTable<T>();
        foreach (T item in items)
        {
            item.VehicleId = vehicleId;
            connection.Insert(item);
        }
    }

    /// <summary>
    /// Deletes the vehicle's item of that id, or with no id all its items of that kind.
    /// </summary>
    public void DeleteItems<T>(string vehicleId, string id) where T : class, IVehicleItem, new()
    {
        connection.CreateTable<T>();
        string table = connection.GetMapping<T>().TableName;
        connection.Execute($"delete from \"{table}\" where VehicleId = ? and (? is null or Id = ?)", vehicleId, id, id);
    }

    public void Close() => connection.Close();
}
