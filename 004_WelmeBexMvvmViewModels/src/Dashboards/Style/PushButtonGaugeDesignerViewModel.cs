using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities.Settings;
using System.CodeDom.Compiler;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents a view model for <see cref="PushButtonGaugeConfiguration"/>.</summary>
public sealed class PushButtonGaugeDesignerViewModel : GaugeDesignerViewModel
{
    private readonly IDashboardPreferences preferences;

    private readonly IPushButtonGaugeResponder pushButtonGaugeResponder;
    private double gaugeValue;
    private GaugeFrameViewModel frame = default!;

    public PushButtonGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService, IPushButtonGaugeResponder pushButtonGaugeResponder)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        this.pushButtonGaugeResponder = pushButtonGaugeResponder;
        SetGauge(CreateGaugeView(GaugeConfiguration.Style));
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.PushButton);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugePushButtonStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (PushButtonGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return new PushButtonGaugeView(PlatformContext.Instance, configuration, preferences, errorService, pushButtonGaugeResponder);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SavePushButtonTemplate(directoryService, templateName, (GaugePushButtonStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

    /// <summary>Sets the current reading of the designer.
    /// The designer sets this normally as a psuedo speedometer / dashboard arrow movement.If external data is
    /// available to simulate a value, that is set here.This applies to all gauges, but is currently mostly used on
    /// <see cref="RadialGaugeConfiguration"/> and <see cref="VerticalBarGaugeConfiguration"/>, etc.</summary>
    public override double GaugeValue
    {
        get => gaugeValue;
        set => gaugeValue = value;
    }

    /// <summary>Gets the push button gauge configuration associated with the current style.</summary>
    /// <exception cref="InvalidCastException">Thrown when the configuration type is invalid.</exception>
    private PushButtonGaugeConfiguration PushButtonGaugeConfiguration => (PushButtonGaugeConfiguration)GaugeConfiguration;

    /// <summary>Gets the <see cref="GaugeFrameViewModel"/>.</summary>
    public GaugeFrameViewModel Frame => frame;

    /// <inheritdoc/>
    protected override void OnNewStyleApplied()
    {
        if (frame is not null)
        {
            TearDown();
        }

        frame = new GaugeFrameViewModel(((GaugePushButtonStyle)PushButtonGaugeConfiguration.Style).Frame, DialogService);
        frame.StyleChanged += StyleEdited;
        OnPropertyChanged(nameof(Frame));
    }

    /// <inheritdoc/>
    protected override void TearDown()
    {
        frame.StyleChanged -= StyleEdited;
        frame.TearDown();
    }
}
