using WelmeBex.Utilities.Logging;

namespace WelmeBex.AppCore.Exceptions;

/// <summary>
/// A scan tool operation that can't be done, with the event it is logged as.
/// </summary>
public class ScanToolException(LogEvent logEvent, string message) : Exception(message)
{
    public LogEvent LogEvent => logEvent;
}
