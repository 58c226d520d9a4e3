using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Utilities;

/// <summary>
/// Integrates a PID that reads a rate (so much an hour) over the time between two of its readings;
/// a gap of more than ten seconds (the PID not being read) adds nothing.
/// </summary>
public abstract class PIDRateIntegrator(IPIDMonitor pidMonitor, PID pid)
{
    private static readonly TimeSpan MaximumGap = TimeSpan.FromSeconds(10);
    private PIDResponse lastRate;
    private double lastRateValue;
    private bool isStarted;

    protected double Total { get; private set; }

    public void Start()
    {
        if (isStarted)
            return;

        isStarted = true;
        pidMonitor.NewPIDResponseArrived += PidMonitor_NewPIDResponseArrived;
    }

    /// <summary>
    /// The rate that a reading of the PID stands for.
    /// </summary>
    protected virtual double RateOf(PIDResponse rate) => rate.ValueMetric;

    /// <summary>
    /// Sees every value read, before the PID's own are integrated.
    /// </summary>
    protected virtual void OnResponse(PIDResponse response)
    {
    }

    private void PidMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        if (e.PIDResponse is not PIDResponse rate)
            return;

        OnResponse(rate);
        if (rate.PID != pid)
            return;

        double rateValue = RateOf(rate);
        if (lastRate != null && rate.Time > lastRate.Time && rate.Time - lastRate.Time <= MaximumGap)
            Total += (lastRateValue + rateValue) / 2 * (rate.Time - lastRate.Time).TotalHours;

        lastRate = rate;
        lastRateValue = rateValue;
    }
}
