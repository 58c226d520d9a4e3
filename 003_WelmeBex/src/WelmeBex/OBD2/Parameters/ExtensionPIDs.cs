
namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Provides a way to pass through raw response data without any parsing for use in custom requests/responses
/// </summary>
public class ExtensionPIDs
{
    /// <summary>
    /// Internal, so one shared instance is reached through PID.Extensions.
    /// </summary>
    internal ExtensionPIDs() { }
}
