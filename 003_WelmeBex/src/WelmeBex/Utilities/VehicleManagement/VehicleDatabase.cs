using SQLite;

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

    public void Close() => connection.Close();
}
