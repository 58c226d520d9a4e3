namespace WelmeBex.OBD2.Responses;

/// <summary>
/// A generic OBD-II Response
/// Develop this Response Type if you want to create a new Response class instance
///
/// each instance of Response contains:
///
/// 1. Raw response data as a string (received from adapter)
/// 2. Raw response data as a bonefide <see cref="VehicleResponseTable"/>, an in-memory representation
/// 3. The potential for refused commands (negative responses stored within the <see cref="VehicleResponseTable"/>)
///
/// Extend from this Response to implement a new, more specific, response type
/// </summary>
internal abstract class Response
{
    /// <summary>
    /// The protected constructor means only derived response types can be created.
    /// </summary>
    protected Response()
    {
    }
}
