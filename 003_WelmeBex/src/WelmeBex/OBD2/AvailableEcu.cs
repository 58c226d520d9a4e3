namespace WelmeBex.OBD2;

/// <summary>
/// Represents an ECU that is communicating with the interface.
/// </summary>
internal class AvailableEcu
{
    /// <summary>
    /// The ECU Id and the service 01 support flag are both fixed for the life of the instance.
    /// </summary>
    private readonly EcuId _ecuId;
    private readonly bool _supportsService01;

    /// <summary>
    /// Gets the ECU Id.
    /// </summary>
    internal EcuId EcuId => _ecuId;

    /// <summary>
    /// Gets if the ECU supports service 1.
    /// </summary>
    internal bool SupportsService01 => _supportsService01;
}
