using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Responses;

/// <summary>
/// A generic OBD-II Response
/// Develop this Response Type if you want to create a new Response class instance
///
/// each <see cref="VehicleResponse"/> instance contains:
///
/// 1. Raw response data as a string (received from adapter)
/// 2. Raw response data as a bonefide <see cref="VehicleResponseTable"/>, an in-memory representation
/// 3. The potential for refused commands (negative responses stored within the <see cref="VehicleResponseTable"/>)
///
/// Extend from this Response to implement a new, more specific, response type
/// </summary>
internal class VehicleResponse : Response
{
    /// <summary>
    /// Pairs the parsed table with the moment the response was recorded.
    /// </summary>
    private readonly VehicleResponseTable data;
    private readonly DateTime timeStamp;

    internal VehicleResponse(VehicleResponseTable data, DateTime timeStamp)
    {
        this.data = data;
        this.timeStamp = timeStamp;
    }

    internal bool HasData
    {
        get { return data.HasData; }
    }

    /// <summary>
    /// No ECU answered positively: a refusal, no reply or no connection.
    /// </summary>
    internal bool IsNegativeOrTimeoutOrNoResponseOrUnableToConnect => !HasData;

    internal bool HasNegativeResponseData
    {
        get { return data.HasNegativeResponseData; }
    }

    /// <summary>
    /// True when the adapter output ended before a full reply arrived, so data may be partial even
    /// when HasData is true.
    /// </summary>
    internal bool IncompleteResponseDetected
    {
        get { return data.IncompleteResponseDetected; }
    }

    internal VehicleResponseTable Data
    {
        get { return data; }
    }

    internal DateTime TimeStamp
    {
        get { return timeStamp; }
    }
}
