namespace WelmeBex.Utilities;

/// <summary>
/// What the PID monitor is polling for.
/// </summary>
public enum PollingMode
{
    None,
    RealTimeCollection,
}
