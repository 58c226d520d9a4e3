using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2;

/// <summary>
/// Exception that is thrown when a connection to an IxtaVel adapter could not be established and the cause was determined to be that the firmware is not installed.
/// </summary>
public class IxtaVelFirmwareNotPresentException : ConnectionFailureException
{
    /// <summary>
    /// The serial number identifies the adapter that needs firmware, and it is read only.
    /// </summary>
    private readonly string _serialNumber;

    public IxtaVelFirmwareNotPresentException(InterfaceCommunicationType communicationType, string serialNumber)
        : base(communicationType, ConnectionFailureReason.FailedToOpenCommunicationsWithAdapter)
    {
        _serialNumber = serialNumber;
    }

    /// <summary>
    /// Gets the serial number of the adapter affected.
    /// </summary>
    public string SerialNumber
    {
        get => _serialNumber;
    }
}
