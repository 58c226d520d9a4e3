namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// Names the vehicle an event is about.
/// </summary>
public class VehicleEventArgs(Vehicle vehicle) : EventArgs
{
    public Vehicle SelectedVehicle { get; } = vehicle;

    public string VehicleId => SelectedVehicle?.Id;
}
