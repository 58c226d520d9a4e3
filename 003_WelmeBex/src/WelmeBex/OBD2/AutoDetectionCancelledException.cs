namespace WelmeBex.OBD2;

/// <summary>
/// Thrown if the user cancels the ECU auto-detection process.
/// </summary>
public class AutoDetectionCancelledException : WelmeBexException
{
    /// <summary>
    /// Uses a fixed message text.
    /// </summary>
    public AutoDetectionCancelledException() :
        base("AutoDetection Cancelled By User")
    { }
}
