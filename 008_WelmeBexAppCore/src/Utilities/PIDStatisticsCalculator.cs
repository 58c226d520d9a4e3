using System.Collections.Concurrent;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Utilities;

/// <summary>
/// Takes every numeric value the PID monitor reads into its PID's figures.
/// </summary>
public class PIDStatisticsCalculator(IPIDMonitor pidMonitor) : IPIDStatisticsCalculator
{
    private readonly ConcurrentDictionary<PID, PIDStatistics> statistics = new();
    private bool isStarted;
    private UnitSystem unitSystem;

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
            // The figures are of values in one unit system: they start again when it changes.
            if (Interlocked.Exchange(ref unitSystem, response.UnitSystem) != response.UnitSystem)
                statistics.Clear();
            var pidStatistics = statistics.GetOrAdd(response.PID, pid => new PIDStatistics(pid));
            lock (pidStatistics)
                pidStatistics.Add(response.Value);
        }
    }

    public PIDStatistics? GetStatistics(PID pid) => statistics.TryGetValue(pid, out var pidStatistics) ? pidStatistics : null;

    public void ResetStatistics() => statistics.Clear();
}
