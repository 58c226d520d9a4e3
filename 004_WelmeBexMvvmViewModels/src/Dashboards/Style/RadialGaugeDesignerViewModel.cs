using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities.Settings;
using System.CodeDom.Compiler;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents a view model for <see cref="RadialGaugeConfiguration"/>.</summary>
public sealed class RadialGaugeDesignerViewModel : GaugeDesignerViewModel
{
    private readonly IDashboardPreferences preferences;
    private readonly RadialGaugeView radialGauge;
    private double gaugeValue;
    private RadialGaugeFrameViewModel frame = default!;
    private GaugeAxisViewModel axis = default!;
    private RadialGaugeNeedleViewModel needle = default!;
    private GaugeRangeViewModel range = default!;
    private GaugeWarningViewModel warnings = default!;

    public RadialGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        radialGauge = (RadialGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        SetGauge(radialGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.RadialGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeRadialStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (RadialGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return new RadialGaugeView(PlatformContext.Instance, configuration, preferences, errorService);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SaveRadialTemplate(directoryService, templateName, (GaugeRadialStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

    /// <summary>Sets the current reading of the designer.
    /// The designer sets this normally as a psuedo speedometer / dashboard arrow movement. If external data is
    /// available to simulate a value, that is set here. This applies to all gauges, but is currently mostly used on
    /// <see cref="RadialGaugeConfiguration"/> and <see cref="VerticalBarGaugeConfiguration"/>, etc.</summary>
    public override double GaugeValue
    {
        get => gaugeValue;
        set
        {
            gaugeValue = value;
            // The preview gauge gets the value immediately, and the stored copy lets it be
            // restored after a new style is applied.
            radialGauge.SetValue(value);
        }
    }

    /// <summary>Gets the radial gauge configuration associated with the current style.</summary>
    /// <exception cref="InvalidCastException">Thrown when the configuration type is invalid.</exception>
    private RadialGaugeConfiguration RadialGaugeConfiguration => (RadialGaugeConfiguration)GaugeConfiguration;

    /// <summary>Gets the <see cref="RadialGaugeFrameViewModel"/>.</summary>
    public RadialGaugeFrameViewModel Frame => frame;

    /// <summary>Gets the <see cref="GaugeAxisViewModel"/>.</summary>
    public GaugeAxisViewModel Axis => axis;

    /// <summary>Gets the <see cref="RadialGaugeNeedleViewModel"/>.</summary>
    public RadialGaugeNeedleViewModel Needle => needle;

    /// <summary>Gets the <see cref="GaugeRangeViewModel"/>.</summary>
    public GaugeRangeViewModel Range => range;

    /// <summary>Gets the <see cref="GaugeWarningViewModel"/>.</summary>
    public GaugeWarningViewModel Warnings => warnings;

    /// <inheritdoc/>
    protected override void OnNewStyleApplied()
    {
        // The editors follow the style now applied; the first time there are none to tear down.
        if (frame is not null)
        {
            TearDown();
        }

        var style = RadialGaugeConfiguration.GaugeStyle;
        frame = new RadialGaugeFrameViewModel(style.Frame, DialogService);
        axis = new GaugeAxisViewModel(style.Axis, DialogService);
        needle = new RadialGaugeNeedleViewModel(style.Needle, DialogService);
        range = new GaugeRangeViewModel(style.Range, RadialGaugeConfiguration.MinValueScale, RadialGaugeConfiguration.MaxValueScale, DialogService);
        warnings = new GaugeWarningViewModel(style.Warning, RadialGaugeConfiguration.MinValueScale, RadialGaugeConfiguration.MaxValueScale, RadialGaugeConfiguration.NumDecimals.IntValue, DialogService);
        foreach (StyleViewModel editor in new StyleViewModel[] { frame, axis, needle, range, warnings })
        {
            editor.StyleChanged += StyleEdited;
        }

        OnPropertyChanged(string.Empty);

        // Applying a new style can reset the preview, so the last reading is pushed back to keep
        // the needle in place.
        radialGauge.SetValue(gaugeValue);
    }

    /// <inheritdoc/>
    protected override void TearDown()
    {
        // The handlers are detached before the children are torn down, so a late style event
        // does not reach this view model.
        foreach (StyleViewModel editor in new StyleViewModel[] { frame, axis, needle, range, warnings })
        {
            editor.StyleChanged -= StyleEdited;
        }

        frame.TearDown();
        axis.TearDown();
        needle.TearDown();
        range.TearDown();
        warnings.TearDown();
    }

}
