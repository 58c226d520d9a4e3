using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public class ArcGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly ArcGaugeConfiguration configuration;
    private string title;
    private string min;
    private string max;
    private readonly string[] numberOfDecimalsOptions;
    private int numberOfDecimalsSelectedIndex;
    private readonly string[] multiplierOptions;
    private int multiplierSelectedIndex;

    public string Title
    {
        set => this.SetField(ref this.title, value);
    }

    public string Min
    {
        set => this.SetField(ref this.min, value);
    }

    public string Max
    {
        set => this.SetField(ref this.max, value);
    }

    public string[] NumberOfDecimalsOptions => this.numberOfDecimalsOptions;

    public int NumberOfDecimalsSelectedIndex
    {
        set => this.SetField(ref this.numberOfDecimalsSelectedIndex, value);
    }

    public string[] MultiplierOptions => this.multiplierOptions;

    public int MultiplierSelectedIndex
    {
        set => this.SetField(ref this.multiplierSelectedIndex, value);
    }

    /// <summary>
    /// Choosing a new PID resets the fields to defaults: the PID name as title, a 0 to 170 range,
    /// and the decimals and multiplier from the current configuration.
    /// </summary>
    protected override void HandleNewPidSelected()
    {
        this.Title = this.CurrentSelectedPid.Name;
        this.Min = "0";
        this.Max = "170";
        // The picker indexes map directly to enum values, so option order must match the enum
        // order.
        this.NumberOfDecimalsSelectedIndex = (int)this.configuration.NumberOfDecimals;
        this.MultiplierSelectedIndex = (int)this.configuration.Multiplier;
    }

    /// <summary>
    /// Copies the edited values back into the gauge configuration; min and max stay as entered
    /// text.
    /// </summary>
    protected override void ApplyChanges()
    {
        this.configuration.Title = this.title;
        this.configuration.Min = this.min;
        this.configuration.Max = this.max;
        // Casting back assumes the selected index is a valid enum value.
        this.configuration.NumberOfDecimals = (NumberOfDecimals)this.numberOfDecimalsSelectedIndex;
        this.configuration.Multiplier = (ValueMultiplier)this.multiplierSelectedIndex;
    }
}
