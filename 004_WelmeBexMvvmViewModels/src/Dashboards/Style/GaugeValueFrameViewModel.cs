using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// View model for configuring the appearance of gauge frames and value displays.
/// </summary>
public class GaugeValueFrameViewModel : GaugeFrameViewModel
{
	readonly GaugeValueFrameStyle gaugeValueFrameStyle;
	readonly IHasValueVisible hasValueVisibleStyle;
	readonly bool hasValue;
	readonly bool hasValueVisible;
	bool isValueVisible;

	// UI Element 2: Value Settings
	readonly ColorSelectorViewModel valueColor;
	readonly SliderViewModel valueFontScale;
	readonly SliderViewModel valuePosition;
	readonly SliderViewModel valueHorizontalPosition;

	// UI Element 3: Units Settings
	readonly ColorSelectorViewModel unitsColor;
	readonly SliderViewModel unitsFontScale;
	readonly SliderViewModel unitsPosition;
	readonly SliderViewModel unitsHorizontalPosition;

	/// <summary>
	/// The value and units editors of the frame; a style that can hide its value also offers
	/// that choice.
	/// </summary>
	public GaugeValueFrameViewModel(GaugeValueFrameStyle frameStyle, IHasValueVisible? hasValueVisibleStyle, IDialogService dialogService)
		: base(frameStyle, dialogService)
	{
		gaugeValueFrameStyle = frameStyle;
		this.hasValueVisibleStyle = hasValueVisibleStyle!;
		hasValue = true;
		hasValueVisible = hasValueVisibleStyle is not null;
		isValueVisible = hasValueVisibleStyle?.ValueVisible ?? true;

		valueColor = new ColorSelectorViewModel(frameStyle.ValueColor, ValueColor_ColorChanged, dialogService);
		valueFontScale = new SliderViewModel(0, 2, frameStyle.ValueFontScale, 2, ValueFontScale_ValueChanged, dialogService);
		valuePosition = new SliderViewModel(0, 100, frameStyle.ValuePosition, 0, ValuePosition_ValueChanged, dialogService);
		valueHorizontalPosition = new SliderViewModel(0, 1, frameStyle.ValueHorizontalPosition, 2, ValueHorizontalPosition_ValueChanged, dialogService);

		unitsColor = new ColorSelectorViewModel(frameStyle.UnitsColor, UnitsColor_ColorChanged, dialogService);
		unitsFontScale = new SliderViewModel(0, 2, frameStyle.UnitsFontScale, 2, UnitsFontScale_ValueChanged, dialogService);
		unitsPosition = new SliderViewModel(0, 100, frameStyle.UnitsPosition, 0, UnitsPosition_ValueChanged, dialogService);
		unitsHorizontalPosition = new SliderViewModel(0, 1, frameStyle.UnitsHorizontalPosition, 2, UnitsHorizontalPosition_ValueChanged, dialogService);
	}

	/// <summary>
	/// Mirrors the hasValue field set at construction, so the view can hide the value and unit
	/// sections for gauges that show no value.
	/// </summary>
	public bool HasValue => hasValue;			// True if the underlying gauge view supports value display.

	/// <summary>
	/// Gets whether the value display visibility is configurable.
	/// </summary>
	public bool HasValueVisible => hasValueVisible;

	/// <summary>
	/// Gets or sets whether the value text is visible.
	/// </summary>
	public bool IsValueVisible
	{
		get => isValueVisible;
		// Set raises change notification only; nothing here writes the flag back to the gauge
		// style, so it is not pushed to the preview.
		set => SetProperty(ref isValueVisible, value);
	}		// Controls whether the value text element is visible in the gauge.

	/// <summary>
	/// Gets the color selector for the value text.
	/// </summary>
	public ColorSelectorViewModel ValueColor => valueColor;

	/// <summary>
	/// Gets the slider controlling the font scale of the value text.
	/// </summary>
	public SliderViewModel ValueFontScale => valueFontScale;

	/// <summary>
	/// Gets the slider controlling the vertical position of the value text.
	/// </summary>
	public SliderViewModel ValuePosition => valuePosition;

	/// <summary>
	/// Gets the slider controlling the horizontal position of the value text.
	/// </summary>
	public SliderViewModel ValueHorizontalPosition => valueHorizontalPosition;

	/// <summary>
	/// Gets the color selector for the units text.
	/// </summary>
	public ColorSelectorViewModel UnitsColor => unitsColor;

	/// <summary>
	/// Gets the slider controlling the font scale of the units text.
	/// </summary>
	public SliderViewModel UnitsFontScale => unitsFontScale;

	/// <summary>
	/// Gets the slider controlling the vertical position of the units text.
	/// </summary>
	public SliderViewModel UnitsPosition => unitsPosition;

	/// <summary>
	/// Gets the slider controlling the horizontal position of the units text.
	/// </summary>
	public SliderViewModel UnitsHorizontalPosition => unitsHorizontalPosition;

	/// <summary>
	/// Tears down resources held by the view model.
	/// </summary>
	internal override void TearDown()
	{
		// Each slider and colour selector must be torn down so its change callback no longer
		// writes into a style that may outlive this view model.
		valuePosition.TearDown();
		valueFontScale.TearDown();
		valueColor.TearDown();
		valueHorizontalPosition.TearDown();

		unitsPosition.TearDown();
		unitsFontScale.TearDown();
		unitsColor.TearDown();
		unitsHorizontalPosition.TearDown();
	}

	void ValuePosition_ValueChanged(object? sender, EventArgs e)
	{
		// The style stores the vertical position as a whole number, so the slider value is
		// truncated toward zero, e.g. 12.7 becomes 12.
		gaugeValueFrameStyle.ValuePosition = (int)ValuePosition.Value;
		// Every handler writes the style first and only then calls OnStyleChanged, so the refresh
		// always sees the new value.
		OnStyleChanged();
	}

	void ValueFontScale_ValueChanged(object? sender, EventArgs e)
	{
		gaugeValueFrameStyle.ValueFontScale = ValueFontScale.ValueFloat;
		OnStyleChanged();
	}

	void ValueColor_ColorChanged(object? sender, EventArgs e)
	{
		gaugeValueFrameStyle.ValueColor = ValueColor.Color;
		OnStyleChanged();
	}

	void ValueHorizontalPosition_ValueChanged(object? sender, EventArgs e)
	{
		gaugeValueFrameStyle.ValueHorizontalPosition = ValueHorizontalPosition.ValueFloat;
		OnStyleChanged();
	}

	void UnitsPosition_ValueChanged(object? sender, EventArgs e)
	{
		// Truncated the same way as the value position, e.g. 12.7 becomes 12.
		gaugeValueFrameStyle.UnitsPosition = (int)UnitsPosition.Value;
		OnStyleChanged();
	}

	void UnitsFontScale_ValueChanged(object? sender, EventArgs e)
	{
		gaugeValueFrameStyle.UnitsFontScale = UnitsFontScale.ValueFloat;
		OnStyleChanged();
	}

	void UnitsColor_ColorChanged(object? sender, EventArgs e)
	{
		gaugeValueFrameStyle.UnitsColor = UnitsColor.Color;
		OnStyleChanged();
	}

	void UnitsHorizontalPosition_ValueChanged(object? sender, EventArgs e)
	{
		gaugeValueFrameStyle.UnitsHorizontalPosition = UnitsHorizontalPosition.ValueFloat;
		OnStyleChanged();
	}
}
