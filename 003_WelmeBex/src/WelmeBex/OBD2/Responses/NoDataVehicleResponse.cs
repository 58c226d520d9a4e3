/*
 * A vehicle response with no ECU data plus the reason none came; the raw adapter text sits in an
 * otherwise empty table, so HasData is false.
 */
using System;

namespace WelmeBex.OBD2.Responses;

internal class NoDataVehicleResponse : VehicleResponse
{
    internal NoDataVehicleResponse(NoVehicleDataReason reason, string rawData, DateTime timeStamp)
        : base(new VehicleResponseTable(rawData), timeStamp)
    {
        this.reason = reason;
    }

    /// <summary>
    /// the reason for no data
    /// </summary>
    internal NoVehicleDataReason Reason
    {
        get { return reason; }
        private set { reason = value; }
    }

    private NoVehicleDataReason reason;
}
