namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// The kinds of data stored with a vehicle.
/// </summary>
public enum StoredVehicleDataItemType
{
    DiagnosticReport,
}

/// <summary>
/// One piece of data stored with a vehicle; its content is read from the store when asked for.
/// </summary>
public interface IStoredVehicleDataItem
{
    StoredVehicleDataItemType Type { get; }

    DateTime Date { get; }

    string Content { get; }
}

/// <summary>
/// A piece of data stored with a vehicle, a row of the vehicle database.
/// </summary>
public class StoredVehicleDataItem : IStoredVehicleDataItem, WelmeBex.OBD2.Enhanced.IVehicleItem
{
    [SQLite.PrimaryKey, SQLite.AutoIncrement]
    public int LocalId { get; set; }

    public string Id { get; set; }

    public int VehicleLocalId { get; set; }

    public string VehicleId { get; set; }

    public StoredVehicleDataItemType Type { get; set; }

    public DateTime Date { get; set; }

    public string Content { get; set; }
}
