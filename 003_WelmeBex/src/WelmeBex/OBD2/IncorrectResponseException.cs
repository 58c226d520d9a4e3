using System.Reflection;
using WelmeBex.OBD2.Communications;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2;

/// <summary>
/// The exception that is thrown when a response from a communciation device was expected, but not what was expected.
/// </summary>
public class IncorrectResponseException : WelmeBexException
{
    private readonly IncorrectResponseReason _reason;

    internal IncorrectResponseException(IncorrectResponseReason reason, string message) : base(message)
    {
        _reason = reason;
    }

    /// <summary>
    /// Gets the reason for the exception.
    /// </summary>
    internal IncorrectResponseReason Reason => _reason;

    /// <summary>
    /// Provides reasons that an incorrect response was returned.
    /// </summary>
    [Obfuscation(Exclude = false)]
    internal enum IncorrectResponseReason
    {
        /// <summary>
        /// Reordering these members changes their underlying values.
        /// </summary>
        IncorrectDataLength,
        VerifyBytesDidNotMatch,
        Other,
        IncorrectCRC
    }
}
