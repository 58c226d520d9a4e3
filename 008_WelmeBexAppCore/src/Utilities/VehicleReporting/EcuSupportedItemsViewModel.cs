namespace WelmeBex.Utilities.VehicleReporting;

/// <summary>
/// The items that one ECU of the vehicle supports.
/// </summary>
public class EcuSupportedItemsViewModel
{
}
