using WelmeBex.Dashboards;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// View model for configuring graph gauge axis appearance, including labels, grid lines, and graph line.
/// </summary>
public class GraphGaugeAxisViewModel : StyleViewModel
{
	readonly GaugeGraphAxisStyle axisStyle;

	readonly SliderViewModel graphLineWidth;
	readonly ColorSelectorViewModel graphColor;

	readonly SliderViewModel axisLineWidth;
	readonly SliderViewModel axisFontScale;
	readonly SliderViewModel axisNumberOfLabels;
	readonly ColorSelectorViewModel axisColor;

	readonly SliderViewModel gridLineWidth;
	readonly ColorSelectorViewModel gridColor;

	public GraphGaugeAxisViewModel(GaugeGraphAxisStyle axisStyle, IDialogService dialogService)
	{
		this.axisStyle = axisStyle;

		// UI Element 1: Graph Line Settings
		graphLineWidth = new SliderViewModel(0, 1000, axisStyle.GraphLineWidth, 0, GraphLineWidth_ValueChanged, dialogService);
		graphColor = new ColorSelectorViewModel(axisStyle.GraphColor, GraphColor_ColorChanged, dialogService);

		// UI Element 2: Axis Settings
		axisLineWidth = new SliderViewModel(0, 1000, axisStyle.AxisLineWidth, 0, AxisLineWidth_ValueChanged, dialogService);
		// The font scale goes from 0 to 2000 with two decimals, so it can be set in steps of 0.01.
		axisFontScale = new SliderViewModel(0, 2000, axisStyle.LabelFontScale, 2, AxisFontScale_ValueChanged, dialogService);
		// The lower bound is 1, so the axis always has at least one label.
		axisNumberOfLabels = new SliderViewModel(1, 50, axisStyle.NumberOfYAxisLabels, 0, AxisNumberOfLabels_ValueChanged, dialogService);
		axisColor = new ColorSelectorViewModel(axisStyle.AxisColor, AxisColor_ColorChanged, dialogService);

		// UI Element 3: Grid Settings
		gridLineWidth = new SliderViewModel(0, 1000, axisStyle.GridLineWidth, 0, GridLineWidth_ValueChanged, dialogService);
		gridColor = new ColorSelectorViewModel(axisStyle.GridColor, GridColor_ColorChanged, dialogService);
	}

	public SliderViewModel GraphLineWidth => graphLineWidth;
	public ColorSelectorViewModel GraphColor => graphColor;

	public SliderViewModel AxisLineWidth => axisLineWidth;
	public SliderViewModel AxisFontScale => axisFontScale;
	public SliderViewModel AxisNumberOfLabels => axisNumberOfLabels;
	public ColorSelectorViewModel AxisColor => axisColor;

	public SliderViewModel GridLineWidth => gridLineWidth;
	public ColorSelectorViewModel GridColor => gridColor;

	/// <summary>
	/// Tears down resources held by the axis view model.
	/// </summary>
	internal override void TearDown()
	{
		graphLineWidth.TearDown();
		graphColor.TearDown();
		axisLineWidth.TearDown();
		axisFontScale.TearDown();
		axisNumberOfLabels.TearDown();
		axisColor.TearDown();
		gridLineWidth.TearDown();
		gridColor.TearDown();
	}

	void GraphLineWidth_ValueChanged(object? sender, EventArgs e)
	{
		axisStyle.GraphLineWidth = graphLineWidth.ValueFloat;
		OnStyleChanged();
	}

	void GraphColor_ColorChanged(object? sender, EventArgs e)
	{
		axisStyle.GraphColor = graphColor.Color;
		OnStyleChanged();
	}

	void AxisLineWidth_ValueChanged(object? sender, EventArgs e)
	{
		axisStyle.AxisLineWidth = axisLineWidth.ValueFloat;
		OnStyleChanged();
	}

	void AxisFontScale_ValueChanged(object? sender, EventArgs e)
	{
		axisStyle.LabelFontScale = axisFontScale.ValueFloat;
		OnStyleChanged();
	}

	void AxisNumberOfLabels_ValueChanged(object? sender, EventArgs e)
	{
		// The label count is truncated to an int, matching the slider's zero decimals.
		axisStyle.NumberOfYAxisLabels = (int)axisNumberOfLabels.Value;
		OnStyleChanged();
	}

	void AxisColor_ColorChanged(object? sender, EventArgs e)
	{
		axisStyle.AxisColor = axisColor.Color;
		OnStyleChanged();
	}

	void GridLineWidth_ValueChanged(object? sender, EventArgs e)
	{
		// Truncated to an int, unlike the graph and axis widths, which are assigned as they are.
		axisStyle.GridLineWidth = (int)gridLineWidth.Value;
		OnStyleChanged();
	}

	void GridColor_ColorChanged(object? sender, EventArgs e)
	{
		axisStyle.GridColor = gridColor.Color;
		OnStyleChanged();
	}
}

/// <summary>
/// View model for configuring and designing graph gauge displays with interactive previews and settings.
/// </summary>
public sealed class GraphGaugeDesignerViewModel : GaugeDesignerViewModel
{
	readonly IDashboardPreferences preferences;
	readonly GraphGaugeView graphGauge;

    public GraphGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        this.preferences = preferences;
        graphGauge = (GraphGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        SetGauge(graphGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.GraphGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeGraphStyle>());

    /// <summary>
    /// The gauge drawn from the designed configuration, which takes the style.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style)
    {
        var configuration = (GraphGaugeConfiguration)GaugeConfiguration;
        configuration.SetStyle(style);
        return new GraphGaugeView(PlatformContext.Instance, configuration, preferences, errorService);
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName)
    {
        if (templateName is not null)
        {
            GaugeStyleTemplateHelper.SaveGraphTemplate(directoryService, templateName, (GaugeGraphStyle)GaugeConfiguration.Style);
        }

        return Task.CompletedTask;
    }

	double gaugeValue;
	GaugeValueFrameViewModel? frame;
	GraphGaugeAxisViewModel? axis;

	public override double GaugeValue
	{
		get => gaugeValue;
		set
		{
			// An unchanged value is not sent again, so the graph gets no repeated points.
			if (gaugeValue == value)
				return;

			gaugeValue = value;
			graphGauge.SetValue(value);
		}
	}

	GraphGaugeConfiguration GraphGaugeConfiguration => (GraphGaugeConfiguration)GaugeConfiguration;
	/// <summary>
	/// Null until OnNewStyleApplied has run; reading it earlier returns null.
	/// </summary>
	public GaugeValueFrameViewModel Frame { get => frame!; }
	public GraphGaugeAxisViewModel Axis { get => axis!; }

	/// <summary>
	/// Called when a new style has been applied to the gauge.
	/// </summary>
	protected override void OnNewStyleApplied()
	{
		// The value frame style is passed twice, once for each of the two style types the frame
		// view model writes to.
		frame = new GaugeValueFrameViewModel(((GaugeGraphStyle)GraphGaugeConfiguration.Style).Frame, null, DialogService);
		frame.StyleChanged += StyleEdited;
		OnPropertyChanged(nameof(Frame));

		// New view models are made for every applied style; OnPropertyChanged makes bindings pick
		// up the new instances.
		axis = new GraphGaugeAxisViewModel(((GaugeGraphStyle)GraphGaugeConfiguration.Style).Axis, DialogService);
		axis.StyleChanged += StyleEdited;
		OnPropertyChanged(nameof(Axis));
	}

	/// <summary>
	/// Tears down resources held by the designer view model.
	/// </summary>
	protected override void TearDown()
	{
		// Expects OnNewStyleApplied to have run; if frame or axis is still null this throws.
		frame!.StyleChanged -= StyleEdited;
		axis!.StyleChanged -= StyleEdited;
		frame.TearDown();
		axis.TearDown();
	}
}
