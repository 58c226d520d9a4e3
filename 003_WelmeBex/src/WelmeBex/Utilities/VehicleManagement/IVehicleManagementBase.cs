namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// The application's vehicles and their databases.
/// </summary>
public interface IVehicleManagementBase
{
}
