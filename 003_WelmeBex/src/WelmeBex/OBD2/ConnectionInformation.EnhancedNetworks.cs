using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.OBD2;

public partial class ConnectionInformation
{
    private readonly EnhancedNetworks _enhancedNetworks;

    /// <summary>
    /// Gets the (immutable) data from OEM and aftermarket networks.
    /// </summary>
    public EnhancedNetworks EnhancedNetworks => _enhancedNetworks;
}
