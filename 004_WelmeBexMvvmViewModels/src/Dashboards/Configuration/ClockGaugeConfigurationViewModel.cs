using WelmeBex.AppCore;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public class ClockGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly ClockGaugeConfiguration configuration;
    private bool use24HourTime;

    public bool Use24HourTime
    {
        set => this.SetField(ref this.use24HourTime, value);
    }

    /// <summary>
    /// Only the clock format is configurable; choosing a PID changes nothing for this gauge.
    /// </summary>
    protected override void ApplyChanges()
    {
        this.configuration.Use24HourTime = this.use24HourTime;
    }

    protected override void HandleNewPidSelected()
    {
    }
}
