using System.Linq;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides a means for receiving vehicle information from the vehicle.
/// </summary>
public class ConnectedVehicleIdentifier : VehicleIdentifier
{
    /// <summary>
    /// The protocol is read only and holds whatever value the instance was built with.
    /// </summary>
    private readonly CommunicationProtocol _protocol;

    /// <summary>
    /// Gets the communication protocol the vehicle was last connected on.
    /// </summary>
    public CommunicationProtocol Protocol => _protocol;
}
