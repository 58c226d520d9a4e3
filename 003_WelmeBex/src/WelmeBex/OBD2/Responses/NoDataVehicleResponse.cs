namespace WelmeBex.OBD2.Responses;

internal class NoDataVehicleResponse : VehicleResponse
{
    /// <summary>
    /// the reason for no data
    /// </summary>
    internal NoVehicleDataReason Reason
    {
        // Says why a request produced no data rather than an empty positive reply.
        get;
        private set;
    }

    private NoVehicleDataReason reason;
}
