namespace WelmeBex.OBD2;

/// <summary>
/// Provides the progress of detecting what the PIDs a vehicle supports.
/// </summary>
public class SupportedPidsProgress
{
    private readonly string _networkName;
    /// <summary>
    /// The PID name has no getter and is not readable from outside this class.
    /// </summary>
    private string _pidName;
    /// <summary>
    /// The percentage and the total are set internally as detection proceeds, and nothing here
    /// limits their range.
    /// </summary>
    private int _progressPercentage;
    private int _totalSupportedPids;

    /// <summary>
    /// Gets the name of the network that the PIDs are being detected on.
    /// </summary>
    public string NetworkName => _networkName;

    /// <summary>
    /// Sets the name of the current PID being requested.
    /// </summary>
    internal string PidName
    {
        set => _pidName = value;
    }

    /// <summary>
    /// Gets the percentage of PIDs detected.
    /// </summary>
    public int ProgressPercentage
    {
        get => _progressPercentage;
        internal set => _progressPercentage = value;
    }

    /// <summary>
    /// Gets the total number of supported PIDs detected so far.
    /// </summary>
    public int TotalSupportedPids
    {
        get => _totalSupportedPids;
        internal set => _totalSupportedPids = value;
    }
}
