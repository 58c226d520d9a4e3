using WelmeBex.OBD2.Communications;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// The adapter's network can't be reached without the location (local network) permission.
/// </summary>
public class NetworkLocationPermissionException(InterfaceCommunicationType interfaceCommunicationType)
    : UnauthorizedAccessException($"The {interfaceCommunicationType} adapter's network needs the location (local network) permission.");
