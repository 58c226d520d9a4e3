using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities;

/// <summary>
/// The monitoring data kept in the app data folder: the PID monitor's polling priorities.
/// </summary>
public static class DataInitialization
{
    public const string PrioritiesFileName = "PIDPriorities.txt";

    /// <summary>
    /// Deletes the priorities saved in the folder, so the monitor's priorities, loaded from it
    /// again, are the PIDs' own.
    /// </summary>
    public static void Initialize(IPIDMonitor pidMonitor, string appDataPath)
    {
        var path = Path.Combine(appDataPath, PrioritiesFileName);
        File.Delete(path);
        pidMonitor.FastOrSlowPIDs.Load(path);
    }

    /// <summary>
    /// The PIDs the monitor polls: the SAE PIDs.
    /// </summary>
    public static IEnumerable<PID> GetMonitoredPIDs() => PID.SAE.All;
}
