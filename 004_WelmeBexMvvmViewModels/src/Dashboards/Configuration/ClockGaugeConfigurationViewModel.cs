/*
 * Edits a clock gauge's one setting, whether time shows in 24-hour form. The constructor copies it
 * from the item's ViewSettings, the property binds it, and ApplyChanges writes it back.
 */
using WelmeBex.AppCore;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.OBD2.Units;
using WelmeBex.Dashboards.Gauges;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public class ClockGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly ClockGaugeConfiguration configuration;
    private bool use24HourTime;

    public ClockGaugeConfigurationViewModel(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
        : base(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
    {
        // The cast requires ViewSettings to be a ClockGaugeConfiguration.
        configuration = (ClockGaugeConfiguration)dashboardItem.ViewSettings;
        use24HourTime = configuration.Use24HourTime;
        InitializationComplete();
    }

    public bool Use24HourTime
    {
        get => this.use24HourTime;
        set => this.SetField(ref this.use24HourTime, value);
    }

    protected override void ApplyChanges()
    {
        this.configuration.Use24HourTime = this.use24HourTime;
    }

    /// <summary>
    /// Left empty, so a new PID selection leaves the 24-hour setting as it is.
    /// </summary>
    protected override void HandleNewPidSelected()
    {
    }
}
