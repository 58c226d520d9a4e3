namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Where the user started what a window serves: AddVehicle, the vehicle editor's Add Vehicle.
/// </summary>
public enum EntryPointType
{
    AddVehicle
}
