namespace WelmeBex.OBD2;

/// <summary>
/// Provides the combined results of a connection test for the interface/adapter and the vehicle.
/// </summary>
public class ConnectionTestResults
{
    /// <summary>
    /// The interface and vehicle results are fixed once the instance is built, and each is reported
    /// separately.
    /// </summary>
    private readonly ConnectionTestResult _interfaceResult;
    private readonly ConnectionTestResult _vehicleResult;

    internal ConnectionTestResults(ConnectionTestResult interfaceResult, ConnectionTestResult vehicleResult)
    {
        _interfaceResult = interfaceResult;
        _vehicleResult = vehicleResult;
    }

    /// <summary>
    /// Gets details about the connection test to the interface.
    /// </summary>
    public ConnectionTestResult InterfaceResult => _interfaceResult;

    /// <summary>
    /// Gets details about the connection test to the vehicle.
    /// </summary>
    public ConnectionTestResult VehicleResult => _vehicleResult;
}
