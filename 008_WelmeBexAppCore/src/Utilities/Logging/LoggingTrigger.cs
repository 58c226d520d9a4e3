namespace WelmeBex.Utilities.Logging;

/// <summary>
/// What starts CSV logging.
/// </summary>
public enum LoggingTrigger
{
    /// <summary>
    /// The play button of the screen.
    /// </summary>
    PlayButton,

    /// <summary>
    /// Connecting to the vehicle.
    /// </summary>
    WhenConnected,
}
