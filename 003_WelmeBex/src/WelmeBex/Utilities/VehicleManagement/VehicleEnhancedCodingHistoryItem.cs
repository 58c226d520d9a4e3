using SQLite;
using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// One change of a vehicle's coding: its module, name, the settings before and after, and when;
/// stored with the vehicle.
/// </summary>
public class VehicleEnhancedCodingHistoryItem : IVehicleItem
{
    [PrimaryKey]
    [AutoIncrement]
    public int LocalId { get; set; }

    public string Id { get; set; }

    public int VehicleLocalId { get; set; }

    public string VehicleId { get; set; }

    public string Module { get; set; }

    /// <summary>
    /// The module's address.
    /// </summary>
    public ushort Address { get; set; }

    public string Name { get; set; }

    public string PreviousSetting { get; set; }

    public string NewSetting { get; set; }

    public string Time { get; set; }
}
