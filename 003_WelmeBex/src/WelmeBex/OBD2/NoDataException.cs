using WelmeBex.OBD2.Responses;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2;

/// <summary>
/// The exception that is thrown when data requested could not be obtained because it is not available on the vehicle or interface.
/// </summary>
public class NoDataException : WelmeBexException
{
    /// <summary>
    /// The reason tells apart data that is missing on the vehicle from data that is missing on the
    /// interface.
    /// </summary>
    private readonly NoVehicleDataReason _reason;

    /// <summary>
    /// Gets the reason why no data could be retrieved from the vehicle or interface.
    /// </summary>
    public NoVehicleDataReason Reason => _reason;
}
