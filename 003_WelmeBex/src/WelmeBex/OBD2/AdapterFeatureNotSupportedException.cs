using WelmeBex.OBD2.Communications;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2;

/// <summary>
/// The exception that is thrown when data requested could not be obtained because the feature is not supported on the adapter.
/// </summary>
internal class AdapterFeatureNotSupportedException : WelmeBexException
{
    /// <summary>
    /// The resolution is kept apart from Message so the two can be shown separately or joined.
    /// </summary>
    private readonly string _resolution;

    /// <summary>
    /// Gets a user resolution for the not supported exception.
    /// </summary>
    internal string Resolution => _resolution;

    /// <summary>
    /// Gets the error message with a resolution appended.
    /// </summary>
    /// <remarks>
    /// This can be used to log the full error along with the resolution, or it could be used as a fallback within a communication error summary
    /// property to keep the error description about communications and the resolution about what the application or user can do.
    /// </remarks>
    internal string CombinedMessage => $"{Message} {_resolution}";
}
