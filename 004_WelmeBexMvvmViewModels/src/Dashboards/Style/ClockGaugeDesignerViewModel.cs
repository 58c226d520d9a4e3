using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    /// <summary>
    /// The ViewModel for clock-gauge-designer.
    /// </summary>
    public sealed class ClockGaugeDesignerViewModel : GaugeDesignerViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences are held for reading settings while the clock gauge is styled.
        /// </summary>
        private readonly IDashboardPreferences preferences;
        private readonly ClockGaugeConfiguration clockGaugeConfiguration;
        private readonly IClockGaugeView clockGauge;
        /// <summary>
        /// The value shown on the preview clock, held here so the preview can be redrawn when it
        /// changes.
        /// </summary>
        private double gaugeValue;
        /// <summary>
        /// The frame editor is not readonly because it can be replaced, for example when a new
        /// style is applied.
        /// </summary>
        private ClockGaugeFrameViewModel frame;
        #endregion

    public ClockGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        clockGauge = (IClockGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        SetGauge(clockGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.Clock);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeClockStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (ClockGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return ClockGaugeView.Create(PlatformContext.Instance, configuration, preferences, errorService);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SaveClockTemplate(directoryService, templateName, (GaugeClockStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

        /// <inheritdoc/>
        public override double GaugeValue
        {
            get => gaugeValue;
            set => gaugeValue = value;
        }

        private ClockGaugeConfiguration ClockGaugeConfiguration => (ClockGaugeConfiguration)GaugeConfiguration;

        /// <summary>
        /// Gets the clock-gauge frame.
        /// </summary>
        public ClockGaugeFrameViewModel Frame => frame;

        /// <summary>
        /// Called after a style is applied, so the frame editor can follow the new style.
        /// </summary>
        protected override void OnNewStyleApplied()
        {
            if (frame is not null)
            {
                TearDown();
            }

            frame = new ClockGaugeFrameViewModel(((GaugeClockStyle)ClockGaugeConfiguration.Style).Frame, DialogService);
            frame.StyleChanged += StyleEdited;
            OnPropertyChanged(nameof(Frame));
        }

        /// <summary>
        /// Undoes the setup done for this designer when the designer is torn down.
        /// </summary>
        protected override void TearDown()
        {
            frame.StyleChanged -= StyleEdited;
            frame.TearDown();
        }
    }
}
