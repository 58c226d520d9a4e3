using WelmeBex.Dashboards;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    /// <summary>
    /// The ViewModel for Arc-Gauge-Designer.
    /// </summary>
    public sealed class ArcGaugeDesignerViewModel : GaugeDesignerViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences are held for reading settings while the arc gauge is styled.
        /// </summary>
        private readonly IDashboardPreferences preferences;
        private readonly ArcGaugeView arcGauge;
        /// <summary>
        /// The value shown on the preview gauge, held here so the preview can be redrawn when it
        /// changes.
        /// </summary>
        private double gaugeValue;
        /// <summary>
        /// Frame, axis and range editors are not readonly because they can be replaced, for example
        /// when a new style is applied.
        /// </summary>
        private ArcGaugeFrameViewModel frame;
        private GaugeAxisViewModel axis;
        private GaugeRangeViewModel range;
        #endregion

    public ArcGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        arcGauge = (ArcGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        SetGauge(arcGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.ArcGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeArcStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (ArcGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return new ArcGaugeView(PlatformContext.Instance, configuration, preferences, errorService);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SaveArcTemplate(directoryService, templateName, (GaugeArcStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

        /// <inheritdoc/>
        public override double GaugeValue
        {
            get => gaugeValue;
            set
            {
                gaugeValue = value;
                arcGauge.SetValue(value);
            }
        }

        /// <summary>
        /// The configuration of the arc gauge being designed.
        /// </summary>
        private ArcGaugeConfiguration ArcGaugeConfiguration => (ArcGaugeConfiguration)GaugeConfiguration;

        /// <summary>
        /// Gets the arc-gauge frame.
        /// </summary>
        public ArcGaugeFrameViewModel Frame => frame;

        /// <summary>
        /// Gets the gauge axis.
        /// </summary>
        public GaugeAxisViewModel Axis => axis;

        /// <summary>
        /// Gets the gauge range.
        /// </summary>
        public GaugeRangeViewModel Range => range;

        /// <summary>
        /// Called after a style is applied, so the editors can follow the new style.
        /// </summary>
        protected override void OnNewStyleApplied()
        {
            if (frame is not null)
            {
                TearDown();
            }

            var style = (GaugeArcStyle)ArcGaugeConfiguration.Style;
            frame = new ArcGaugeFrameViewModel(style.Frame, DialogService);
            axis = new GaugeAxisViewModel(style.Axis, DialogService);
            range = new GaugeRangeViewModel(style.Range, ArcGaugeConfiguration.MinValue, ArcGaugeConfiguration.MaxValue, DialogService);
            frame.StyleChanged += StyleEdited;
            axis.StyleChanged += StyleEdited;
            range.StyleChanged += StyleEdited;
            OnPropertyChanged(string.Empty);
            arcGauge.SetValue(gaugeValue);
        }

        /// <summary>
        /// Undoes the setup done for this designer when the designer is torn down.
        /// </summary>
        protected override void TearDown()
        {
            frame.StyleChanged -= StyleEdited;
            axis.StyleChanged -= StyleEdited;
            range.StyleChanged -= StyleEdited;
            frame.TearDown();
            axis.TearDown();
            range.TearDown();
        }

        /// <summary>
        /// Sets the arc location on the given templates; the list may hold several templates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetArcGaugeLocation(IList<GaugeTemplate> templates)
        {
        }
    }
}
