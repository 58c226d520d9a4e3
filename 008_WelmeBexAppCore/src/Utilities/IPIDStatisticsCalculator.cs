using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities;

/// <summary>
/// Keeps the minimum, mean and maximum of each PID the monitor reads.
/// </summary>
public interface IPIDStatisticsCalculator
{
    /// <summary>
    /// Starts taking the monitor's values.
    /// </summary>
    void Start();

    /// <summary>
    /// The PID's figures, or null when none of its values has arrived.
    /// </summary>
    PIDStatistics? GetStatistics(PID pid);

    void ResetStatistics();
}
