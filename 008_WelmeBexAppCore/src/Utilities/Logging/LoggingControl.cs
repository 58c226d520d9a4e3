namespace WelmeBex.Utilities.Logging;

/// <summary>
/// How the user controls CSV logging on the dashboards.
/// </summary>
public enum LoggingControl
{
    /// <summary>
    /// Push log buttons, one for each logged PID.
    /// </summary>
    PushLogButtons,

    /// <summary>
    /// One logging button that logs every PID.
    /// </summary>
    AnonymousLoggingButton,
}
