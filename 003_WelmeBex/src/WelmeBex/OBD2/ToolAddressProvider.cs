using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides information about a tool address.
/// </summary>
internal class ToolAddressProvider : IToolAddressProvider
{
    /// <summary>
    /// The address is fixed for the provider's lifetime.
    /// </summary>
    private readonly byte toolAddress;

    /// <summary>
    /// Gets the current tool address.
    /// </summary>
    public byte ToolAddress => toolAddress;
}
