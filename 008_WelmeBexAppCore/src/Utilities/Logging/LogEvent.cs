namespace WelmeBex.Utilities.Logging;

/// <summary>
/// The kinds of event a failure is logged as.
/// </summary>
public enum LogEvent
{
    InvalidOperationException
}
