using System.Collections.Concurrent;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Utilities;

/// <summary>
/// Takes every numeric value the PID monitor reads into its PID's figures.
/// </summary>
public class PIDStatisticsCalculator(IPIDMonitor pidMonitor) : IPIDStatisticsCalculator
{
    private readonly ConcurrentDictionary<PID, PIDStatistics> statistics = new();
    private readonly ConcurrentDictionary<PID, string> units = new();
    private bool isStarted;

    public void Start()
    {
        if (isStarted)
            return;

        isStarted = true;
        pidMonitor.NewPIDResponseArrived += PidMonitor_NewPIDResponseArrived;
    }

    private void PidMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        if (e.PIDResponse is PIDResponse response)
        {
            // A PID's figures are of values in one unit: they start again when the unit it is shown in changes.
            if (units.TryGetValue(response.PID, out string? unit) && unit != response.UnitName)
                statistics.TryRemove(response.PID, out _);
            units[response.PID] = response.UnitName;
            var pidStatistics = statistics.GetOrAdd(response.PID, pid => new PIDStatistics(pid));
            lock (pidStatistics)
                pidStatistics.Add(response.Value);
        }
    }

    public PIDStatistics? GetStatistics(PID pid) => statistics.TryGetValue(pid, out var pidStatistics) ? pidStatistics : null;

    public void ResetStatistics() => statistics.Clear();
}
