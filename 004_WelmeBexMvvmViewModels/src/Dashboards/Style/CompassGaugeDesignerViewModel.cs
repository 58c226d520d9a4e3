using WelmeBex.Dashboards;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// Designer for compass gauges; it exposes frame, axis, needle and rose style editors and applies a
/// template whenever a new style is applied.
/// </summary>
public sealed class CompassGaugeDesignerViewModel : GaugeDesignerViewModel
{
    #region Fields
    readonly IDashboardPreferences preferences;
    CompassGaugeView compassGauge;

    double gaugeValue;

    public CompassGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        compassGauge = (CompassGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        SetGauge(compassGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.CompassGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeCompassStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (CompassGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return new CompassGaugeView(PlatformContext.Instance, configuration, preferences, errorService);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SaveCompassTemplate(directoryService, templateName, (GaugeCompassStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

    GaugeValueFrameViewModel frame;
    GaugeAxisViewModel axis;
    RadialGaugeNeedleViewModel needle;
    CompassGaugeRoseViewModel rose;
    #endregion

    #region Properties
    public override double GaugeValue
    {
        get => gaugeValue;
        set
        {
            gaugeValue = value;
            compassGauge.SetValue(value);
        }
    }

    /// <summary>
    /// Null when no gauge is being designed or its configuration is not a compass configuration.
    /// </summary>
    CompassGaugeConfiguration CompassGaugeConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => GaugeConfiguration as CompassGaugeConfiguration;
    }

    public GaugeValueFrameViewModel Frame
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => frame;
    }

    public GaugeAxisViewModel Axis
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => axis;
    }

    public RadialGaugeNeedleViewModel Needle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => needle;
    }

    public CompassGaugeRoseViewModel Rose
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => rose;
    }
    #endregion

    #region Methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnNewStyleApplied()
    {
        if (frame is not null)
        {
            TearDown();
        }

        var style = (GaugeCompassStyle)CompassGaugeConfiguration.Style;
        frame = new GaugeValueFrameViewModel(style.Frame, style.Frame, DialogService);
        axis = new GaugeAxisViewModel(style.Axis, DialogService);
        needle = new RadialGaugeNeedleViewModel(style.Needle, DialogService);
        rose = new CompassGaugeRoseViewModel(style.Rose, DialogService);
        foreach (StyleViewModel editor in new StyleViewModel[] { frame, axis, needle, rose })
        {
            editor.StyleChanged += StyleEdited;
        }

        OnPropertyChanged(string.Empty);
        compassGauge.SetValue(gaugeValue);
    }

    /// <summary>
    /// Tears down each child editor, then resets validation state and feedback so the designer
    /// reopens unchecked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void TearDown()
    {
        foreach (StyleViewModel editor in new StyleViewModel[] { frame, axis, needle, rose })
        {
            editor.StyleChanged -= StyleEdited;
        }

        Frame?.TearDown();
        Axis?.TearDown();
        Needle?.TearDown();

        Rose?.TearDown();
    }
    #endregion
}
