/*
 * Edits an arc gauge's settings as text and list selections, then writes them back to the gauge
 * configuration. The constructor copies the title, min, max, decimals and multiplier from the
 * item's ViewSettings into fields, HandleNewPidSelected resets them when another PID is chosen,
 * and ApplyChanges copies them back. Selections are kept as indices: decimals use the enum's
 * numeric value as the index, and multipliers use their position in Enum.GetValues order.
 */
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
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

    public ArcGaugeConfigurationViewModel(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
        : base(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
    {
        // The cast requires the item's ViewSettings to be an ArcGaugeConfiguration; any other type
        // throws InvalidCastException.
        configuration = (ArcGaugeConfiguration)dashboardItem.ViewSettings;
        (numberOfDecimalsOptions, multiplierOptions) = BuildNumberOptions();
        title = configuration.Title;
        // Min and max are shown with ToString in the current culture, the same culture
        // double.TryParse uses in ApplyChanges, so the text round-trips.
        min = configuration.MinValue.ToString();
        max = configuration.MaxValue.ToString();
        // The decimals index is the enum's numeric value, e.g. a NumDecimals whose value is 2
        // selects option 2; ApplyChanges casts the index back.
        numberOfDecimalsSelectedIndex = (int)configuration.NumDecimals;
        // Array.IndexOf gives the multiplier's position among the enum's values; ApplyChanges
        // reads the same array at that position.
        multiplierSelectedIndex = Array.IndexOf(Enum.GetValues<ValueMultiplier>(), configuration.ValueMultiplier);
        // Runs last, after every field holds the configuration's values.
        InitializationComplete();
    }

    public string Title
    {
        get => this.title;
        set => this.SetField(ref this.title, value);
    }

    public string Min
    {
        get => this.min;
        set => this.SetField(ref this.min, value);
    }

    public string Max
    {
        get => this.max;
        set => this.SetField(ref this.max, value);
    }

    public string[] NumberOfDecimalsOptions => this.numberOfDecimalsOptions;

    public int NumberOfDecimalsSelectedIndex
    {
        get => this.numberOfDecimalsSelectedIndex;
        set => this.SetField(ref this.numberOfDecimalsSelectedIndex, value);
    }

    public string[] MultiplierOptions => this.multiplierOptions;

    public int MultiplierSelectedIndex
    {
        get => this.multiplierSelectedIndex;
        set => this.SetField(ref this.multiplierSelectedIndex, value);
    }

    protected override void HandleNewPidSelected()
    {
        this.Title = this.ConfiguredLoggableItem.Title;
        // A newly chosen PID restarts with fixed bounds and its own title, while decimals and
        // multiplier return to the saved configuration's values rather than the ones edited so
        // far.
        this.Min = "0";
        this.Max = "170";
        this.NumberOfDecimalsSelectedIndex = (int)this.configuration.NumDecimals;
        this.MultiplierSelectedIndex = Array.IndexOf(Enum.GetValues<ValueMultiplier>(), this.configuration.ValueMultiplier);
    }

    /// <summary>
    /// Copies the edited values back into the gauge configuration; min and max are read from the
    /// entered text, text that is no number keeping the value as it was.
    /// </summary>
    protected override void ApplyChanges()
    {
        this.configuration.Title1 = this.title;
        this.configuration.MinValue = double.TryParse(this.min, out double value) ? value : this.configuration.MinValue;
        this.configuration.MaxValue = double.TryParse(this.max, out value) ? value : this.configuration.MaxValue;
        this.configuration.NumDecimals = (NumberOfDecimals)this.numberOfDecimalsSelectedIndex;
        this.configuration.ValueMultiplier = Enum.GetValues<ValueMultiplier>()[this.multiplierSelectedIndex];
        this.dashboardItem.LoggableItem = this.ConfiguredLoggableItem;
    }
}
