using System.Diagnostics;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// Writes an entry of any object to the debug log, tagged with the object's type.
/// </summary>
public static class LoggingExtensions
{
    public static void LogInformation(this object source, string message) => Trace.WriteLine($"{source.GetType().Name}: {message}");

    public static void LogError(this object source, Exception exception, string message) => Trace.WriteLine($"{source.GetType().Name}: {message}: {exception}");
}
