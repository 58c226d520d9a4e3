namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The settings the PID monitor starts with.
/// </summary>
public interface IPIDMonitorInitialization
{
    /// <summary>
    /// Keep the adapter's link to the vehicle alive between frames.
    /// </summary>
    bool IsKeepAliveEnabled { get; }

    /// <summary>
    /// The pause between two frames, in milliseconds.
    /// </summary>
    int DwellTimeMSec { get; }

    /// <summary>
    /// The monitor polls data from a file instead of the vehicle.
    /// </summary>
    bool SupportsDataPlayback { get; }
}
