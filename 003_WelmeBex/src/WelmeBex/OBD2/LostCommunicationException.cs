using WelmeBex.OBD2.Communications;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2;

/// <summary>
/// Exception that is thrown when communication is lost with a communication device.  This can happen when the data link times out, there is a lack of proper grounding,
/// the vehicle is shut off, or some other failure.
/// </summary>
public class LostCommunicationException : CommunicationException
{
    /// <summary>
    /// The source is stored, but only the reason is exposed.
    /// </summary>
    private readonly LostCommunicationReason _reason;
    private readonly LostCommunicationSource _source;

    public LostCommunicationException(LostCommunicationReason reason, LostCommunicationSource source, Exception innerException = null)
        : base($"{source} {reason}", null, innerException)
    {
        _reason = reason;
        _source = source;
    }

    /// <summary>
    /// Gets the reason for the lost communication exception.
    /// </summary>
    public LostCommunicationReason Reason => _reason;
}
