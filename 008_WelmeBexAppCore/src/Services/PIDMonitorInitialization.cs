using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// An implementation of the <see cref="IPIDMonitorInitialization" /> interface.
/// </summary>
public class PIDMonitorInitialization : IPIDMonitorInitialization
{
    /// <summary>
    /// Constructor for the <see cref="PIDMonitorInitialization" /> class.
    /// </summary>
    /// <param name="preferences">The preferences data.</param>
    public PIDMonitorInitialization(Preferences preferences)
    {
        // Keep-alive is read once at construction; later preference changes are not seen by this
        // instance.
        isKeepAliveEnabled = preferences.IsKeepAliveEnabled;
        // The dwell time is fixed at 50 ms and is not taken from preferences.
        dwellTimeMSec = 50;
    }

    /// <summary>
    /// A value indicating whether the Keep Alive mode is enabled.
    /// </summary>
    public bool IsKeepAliveEnabled => isKeepAliveEnabled;

    /// <summary>
    /// The dwell time in miliseconds.
    /// </summary>
    public int DwellTimeMSec => dwellTimeMSec;

    /// <summary>
    ///     if true, then the monitor polls data from a file/
    /// </summary>
    public bool SupportsDataPlayback { get; }

    private readonly bool isKeepAliveEnabled;
    private readonly int dwellTimeMSec;
}
