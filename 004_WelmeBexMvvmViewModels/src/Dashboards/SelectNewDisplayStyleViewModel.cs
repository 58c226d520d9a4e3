using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Dashboards
{
    /// <summary>
    /// The ViewModel for the Select-gauge-style screen.
    /// </summary>
    public partial class SelectNewDisplayStyleViewModel : AddNewDisplayViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences and the directory service are held for building the style rows.
        /// </summary>
        private readonly Preferences preferences;
        private readonly IDirectoryService directoryService;
        /// <summary>
        /// Responder handed to push-button gauges that are created from a style row.
        /// </summary>
        private readonly IPushButtonGaugeResponder pushButtonGaugeResponder;
        /// <summary>
        /// Styles are grouped into rows for display; the list is not readonly because it can be
        /// replaced through the setter.
        /// </summary>
        private List<DashboardGaugeStyleRowGroup> gaugeStyles;
        private GaugeStyle selectedGaugeStyle;
        #endregion

        public SelectNewDisplayStyleViewModel(AddNewDisplayState addNewDisplayState, Preferences preferences, IDirectoryService directoryService,
            IPushButtonGaugeResponder pushButtonGaugeResponder, IMainThreadService mainThreadService, IErrorService errorService)
            : base(addNewDisplayState, mainThreadService, errorService)
        {
            this.preferences = preferences;
            this.directoryService = directoryService;
            this.pushButtonGaugeResponder = pushButtonGaugeResponder;
            var type = addNewDisplayState.DisplayType;
            var templates = BuiltInStyles(type);
            TemplateGaugesForPreview = [.. templates.Select(style => CreateDashboardItem(addNewDisplayState, style.Style, errorService))];
            gaugeStyles = [new DashboardGaugeStyleRowGroup(type.ToString(), templates.Select((style, index) => new DashboardGaugeStyleRow
            {
                GroupName = type.ToString(),
                DashboardItemType = type,
                Name = style.Name,
                GaugeView = TemplateGaugesForPreview[index].View,
                Style = style.Style,
                CanDelete = false
            }))];
            selectedGaugeStyle = gaugeStyles[0][0].Style;
            selectedGaugeLayoutRow = gaugeStyles[0][0];
        }

        /// <summary>
        /// Raised before the style rows are replaced.
        /// </summary>
        public event EventHandler? StyleOptionsUpdating;

        private DashboardGaugeStyleRow selectedGaugeLayoutRow;

        /// <summary>
        /// The row of the chosen style; setting it chooses the row's style.
        /// </summary>
        public DashboardGaugeStyleRow SelectedGaugeLayoutRow
        {
            get => selectedGaugeLayoutRow;
            set
            {
                selectedGaugeLayoutRow = value;
                RowSelected(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The preview gauge of each style row, and their views.
        /// </summary>
        public List<DashboardItem> TemplateGaugesForPreview { get; }

        public List<IGaugeView> TemplateGaugeViewsForPreview => [.. TemplateGaugesForPreview.Select(gauge => gauge.View)];

        /// <summary>
        /// How many displays of the suggested size the page holds side by side.
        /// </summary>
        public int MaxRecommendedGaugesAsync { get; set; }

        public Task<int> ReadMaxRecommendedGaugesAsync() =>
            Task.FromResult((int)(100 / Math.Max(1, AddNewDisplayState.SuggestedLocation.WidthPercentage)) * (int)(100 / Math.Max(1, AddNewDisplayState.SuggestedLocation.HeightPercentage)));

        /// <summary>
        /// The rows of the groups, none marked selected, the chosen row first.
        /// </summary>
        public List<DashboardGaugeStyleRow> ResetAndSortRowGroupWithSelectedGaugeLayoutsAsync(List<DashboardGaugeStyleRowGroup> groups)
        {
            var rows = groups.SelectMany(group => group).ToList();
            rows.ForEach(row => row.IsSelected = false);
            return [.. rows.OrderByDescending(row => row == selectedGaugeLayoutRow)];
        }

        #region Properties

        /// <summary>
        /// Gets the gauge styles.
        /// </summary>
        public List<DashboardGaugeStyleRowGroup> GaugeStyles { get => gaugeStyles; set => SetProperty(ref gaugeStyles, value); }

        /// <summary>
        /// Gets the selected gauge style.
        /// </summary>
        public GaugeStyle SelectedGaugeStyle => selectedGaugeStyle;
        #endregion

        /// <summary>
        /// Invoked when the user taps a style row; the row passed in carries the style that was
        /// chosen.
        /// </summary>
        [RelayCommand]
        private void RowSelected(DashboardGaugeStyleRow row)
        {
            foreach (var other in gaugeStyles.SelectMany(group => group))
            {
                other.IsSelected = other == row;
            }

            selectedGaugeStyle = row.Style;
        }

        /// <summary>
        /// The last step: the new display of the chosen type and style, where the state suggests.
        /// </summary>
        public override AddNewDisplayState Apply()
        {
            AddNewDisplayState.DashboardItem = CreateDashboardItem(AddNewDisplayState, selectedGaugeStyle, errorService);
            return AddNewDisplayState;
        }

        /// <summary>
        /// The built-in styles of a kind of display, by name.
        /// </summary>
        internal static List<GaugeTemplate> BuiltInStyles(DashboardItemType type) => WelmeBex.Resources.Dashboards.DashboardTemplate.BuiltInStyles(type);

        /// <summary>
        /// A display of the state's type in the style, at the suggested place on the state's page,
        /// showing engine speed until it is configured, its view inflated.
        /// </summary>
        internal static DashboardItem CreateDashboardItem(AddNewDisplayState state, GaugeStyle style, IErrorService errorService)
        {
            var loggableItem = new LoggableItem(PID.SAE.EngineRPM);
            var location = new PanelLayoutLocation(state.SuggestedLocation.WidthPercentage, state.SuggestedLocation.HeightPercentage,
                state.SuggestedLocation.LeftPercentage, state.SuggestedLocation.TopPercentage, state.SuggestedLocation.IsSquare);
            var page = state.DashboardPage;
            if (style is GaugeArcStyle arcStyle)
            {
                arcStyle.Frame.GaugeLocation = state.ArcGaugeLocation;
            }

            DashboardItem item = state.DisplayType switch
            {
                DashboardItemType.RadialGauge => new RadialGaugeDashboardItem(loggableItem, location, page, new RadialGaugeConfiguration((GaugeRadialStyle)style)),
                DashboardItemType.DigitalGauge => new DigitalGaugeDashboardItem(loggableItem, location, page, new DigitalGaugeConfiguration((GaugeDigitalStyle)style)),
                DashboardItemType.ArcGauge => new ArcGaugeDashboardItem(loggableItem, location, page, new ArcGaugeConfiguration((GaugeArcStyle)style)),
                DashboardItemType.CompassGauge => new CompassGaugeDashboardItem(loggableItem, location, page, new CompassGaugeConfiguration((GaugeCompassStyle)style)),
                DashboardItemType.GraphGauge => new GraphGaugeDashboardItem(loggableItem, location, page, new GraphGaugeConfiguration((GaugeGraphStyle)style)),
                DashboardItemType.PushButton => new PushButtonDashboardItem(loggableItem, location, page, new PushButtonGaugeConfiguration((GaugePushButtonStyle)style)),
                DashboardItemType.Clock => new ClockGaugeDashboardItem(loggableItem, location, page, new ClockGaugeConfiguration((GaugeClockStyle)style) { Shape = state.ClockGaugeShape }),
                _ => throw new NotSupportedException($"Unknown gauge type: {state.DisplayType}")
            };
            item.SetDefaultsFromLoggableItem();
            item.Inflate(PlatformContext.Instance, page.DashboardPreferences, errorService);
            return item;
        }
    }
}
