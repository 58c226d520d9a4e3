using WelmeBex.Dashboards;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources.Dashboards;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// Designer for digital gauges; it exposes frame and warning style editors and applies a template
/// whenever a new style is applied.
/// </summary>
public sealed class DigitalGaugeDesignerViewModel : GaugeDesignerViewModel
{
    #region Fields
    readonly IDashboardPreferences preferences;
    DigitalGaugeView digitalGauge;

    double gaugeValue;

    public DigitalGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        digitalGauge = (DigitalGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        SetGauge(digitalGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.DigitalGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeDigitalStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (DigitalGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return new DigitalGaugeView(PlatformContext.Instance, configuration, preferences, errorService);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SaveDigitalTemplate(directoryService, templateName, (GaugeDigitalStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

    GaugeValueFrameViewModel frame;
    GaugeWarningViewModel warnings;
    #endregion

    #region Properties
    public override double GaugeValue
    {
        get => gaugeValue;
        set
        {
            gaugeValue = value;
            digitalGauge.SetValue(value);
        }
    }

    DigitalGaugeConfiguration DigitalGaugeConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => GaugeConfiguration as DigitalGaugeConfiguration;
    }

    public GaugeValueFrameViewModel Frame
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => frame;
    }

    public GaugeWarningViewModel Warnings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => warnings;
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

        var style = (GaugeDigitalStyle)DigitalGaugeConfiguration.Style;
        frame = new GaugeValueFrameViewModel(style.Frame, null, DialogService);
        warnings = new GaugeWarningViewModel(style.Warning, DashboardItem.LoggableItem.MinimumValue, DashboardItem.LoggableItem.MaximumValue, DigitalGaugeConfiguration.NumDecimals.IntValue, DialogService);
        frame.StyleChanged += StyleEdited;
        // The warnings handler is attached with the warnings editor, and detached in TearDown.
        warnings.StyleChanged += Warnings_StyleChanged;
        OnPropertyChanged(string.Empty);
        digitalGauge.SetValue(gaugeValue);
    }

    /// <summary>
    /// Detaches the warnings handler before tearing the warnings editor down, then resets
    /// validation state and feedback.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void TearDown()
    {
        frame.StyleChanged -= StyleEdited;
        Frame?.TearDown();

        if (Warnings is not null)
            Warnings.StyleChanged -= Warnings_StyleChanged;
        Warnings?.TearDown();
    }
    #endregion

    #region Event Handling
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Warnings_StyleChanged(object? sender, EventArgs e) => StyleEdited(sender, e);
    #endregion
}
