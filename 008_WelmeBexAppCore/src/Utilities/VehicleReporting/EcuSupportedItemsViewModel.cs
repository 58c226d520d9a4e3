namespace WelmeBex.Utilities.VehicleReporting;

/// <summary>
/// The items that one ECU of the vehicle supports.
/// </summary>
public class EcuSupportedItemsViewModel
{
    /// <summary>
    /// The ECU's name, as its id reads.
    /// </summary>
    public string Name { get; init; }

    /// <summary>
    /// The names of the items the ECU supports.
    /// </summary>
    public List<string> Items { get; init; } = [];
}
