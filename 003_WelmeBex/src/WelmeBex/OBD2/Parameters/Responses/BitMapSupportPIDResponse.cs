using System;
namespace WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Represents a response to a bit-mapped value
/// </summary>
/// <remarks>
/// The bit map or support list provides a list for each bit set in a different response, each of which can be read using ReadChildren.  Validation of each PID is not provided.
/// </remarks>
public class BitMapSupportPIDResponse : PIDResponse
{
    internal BitMapSupportPIDResponse(PID pid, DateTime timeStamp, double numericValue)
        : base(pid, timeStamp, numericValue)
    {
        this.supportByte = (byte)(int)numericValue;
    }

    /// <summary>
    /// The bit-mapped byte as received; every set bit marks one supported PID.
    /// </summary>
    private readonly byte supportByte;

    public byte SupportByte => this.supportByte;
}
