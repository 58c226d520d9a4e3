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
		axisFontScale = new SliderViewModel(0, 2000, axisStyle.AxisFontScale, 2, AxisFontScale_ValueChanged, dialogService);
		// The lower bound is 1, so the axis always has at least one label.
		axisNumberOfLabels = new SliderViewModel(1, 50, axisStyle.AxisNumberOfLabels, 0, AxisNumberOfLabels_ValueChanged, dialogService);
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
		axisStyle.GraphLineWidth = graphLineWidth.Value;
		OnValueChanged();
	}

	void GraphColor_ColorChanged(object? sender, EventArgs e)
	{
		axisStyle.GraphColor = graphColor.Color;
		OnValueChanged();
	}

	void AxisLineWidth_ValueChanged(object? sender, EventArgs e)
	{
		axisStyle.AxisLineWidth = axisLineWidth.Value;
		OnValueChanged();
	}

	void AxisFontScale_ValueChanged(object? sender, EventArgs e)
	{
		axisStyle.AxisFontScale = axisFontScale.Value;
		OnValueChanged();
	}

	void AxisNumberOfLabels_ValueChanged(object? sender, EventArgs e)
	{
		// The label count is truncated to an int, matching the slider's zero decimals.
		axisStyle.AxisNumberOfLabels = (int)axisNumberOfLabels.Value;
		OnValueChanged();
	}

	void AxisColor_ColorChanged(object? sender, EventArgs e)
	{
		axisStyle.AxisColor = axisColor.Color;
		OnValueChanged();
	}

	void GridLineWidth_ValueChanged(object? sender, EventArgs e)
	{
		// Truncated to an int, unlike the graph and axis widths, which are assigned as they are.
		axisStyle.GridLineWidth = (int)gridLineWidth.Value;
		OnValueChanged();
	}

	void GridColor_ColorChanged(object? sender, EventArgs e)
	{
		axisStyle.GridColor = gridColor.Color;
		OnValueChanged();
	}
}

/// <summary>
/// View model for configuring and designing graph gauge displays with interactive previews and settings.
/// </summary>
public sealed class GraphGaugeDesignerViewModel : GaugeDesignerViewModel
{
	readonly Preferences preferences;
	readonly GraphGaugeView graphGauge;

	double gaugeValue;
	GaugeValueFrameViewModel? frame;
	GraphGaugeAxisViewModel? axis;

	public override double GaugeValue
	{
		set
		{
			// An unchanged value is not sent again, so the graph gets no repeated points.
			if (gaugeValue == value)
				return;

			gaugeValue = value;
			GraphGaugeView.Send(graphGauge, value);
		}
	}

	GraphGaugeConfiguration GraphGaugeConfiguration => (GraphGaugeConfiguration)graphGauge.Configuration;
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
		frame = new GaugeValueFrameViewModel(graphGauge.ValueFrameStyle, graphGauge.ValueFrameStyle, GraphGaugeConfiguration.MinValue, GraphGaugeConfiguration.MaxValue, GraphGaugeConfiguration.NumberOfDecimals, name => graphGauge.Get(name), preferences, DialogService);
		OnPropertyChanged(nameof(Frame));

		// New view models are made for every applied style; OnPropertyChanged makes bindings pick
		// up the new instances.
		axis = new GraphGaugeAxisViewModel(graphGauge.AxisStyle, DialogService);
		OnPropertyChanged(nameof(Axis));
	}

	/// <summary>
	/// Tears down resources held by the designer view model.
	/// </summary>
	protected override void TearDown()
	{
		// Expects OnNewStyleApplied to have run; if frame or axis is still null this throws.
		frame!.TearDown();
		axis!.TearDown();
	}
}
