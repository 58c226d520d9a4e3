using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents a view model for <see cref="MapGaugeConfiguration"/>.</summary>
public sealed class MapGaugeDesignerViewModel : GaugeDesignerViewModel
{
    private readonly Func<IMapProvider> placeholderMapProvider;

    private readonly IDashboardPreferences preferences;

    private double gaugeValue;

    /// <summary>
    /// Starts as default and is never assigned here, so Frame returns null until something sets it.
    /// </summary>
    private MapGaugeFrameViewModel frame = default!;

    public MapGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService, Func<IMapProvider> placeholderMapProvider)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        this.placeholderMapProvider = placeholderMapProvider;
        SetGauge(CreateGaugeView(GaugeConfiguration.Style));
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.MapGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeMapStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (MapGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return new MapGaugeView(PlatformContext.Instance, configuration, preferences, errorService);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SaveMapTemplate(directoryService, templateName, (GaugeMapStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

    /// <summary>Sets the current reading of the designer.
    /// The designer sets this normally as a psuedo speedometer / dashboard arrow movement. If external data is
    /// available to simulate a value, that is set here. This applies to all gauges, but is currently mostly used on
    /// <see cref="RadialGaugeConfiguration"/> and <see cref="VerticalBarGaugeConfiguration"/>, etc.</summary>
    public override double GaugeValue
    {
        // Only the value is stored; this gauge has no live preview that follows the reading.
        set
        {
            gaugeValue = value;
        }
    }

    /// <summary>Gets the map gauge configuration associated with the current style.</summary>
    /// <exception cref="InvalidCastException">Thrown when the configuration type is invalid.</exception>
    private MapGaugeConfiguration MapGaugeConfiguration => (MapGaugeConfiguration)Configuration;

    /// <summary>Gets the <see cref="MapGaugeFrameViewModel"/>.</summary>
    public MapGaugeFrameViewModel Frame => frame;

    /// <inheritdoc/>
    protected override void OnNewStyleApplied()
    {
    }

    /// <inheritdoc/>
    protected override void TearDown()
    {
    }
}
