using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;

#nullable enable
namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// Models the gauge range styles.
/// </summary>
public partial class GaugeRangeViewModel : StyleViewModel
{
    /// <summary>
    /// Owns a reference to the model's range style.
    /// </summary>
    private readonly GaugeRangeStyle rangeStyle;

    /// <summary>
    /// Track the configured minimum gauge value (the gauge this configuration will be used upon)
    /// </summary>
    private readonly double configurationMinValue;

    /// <summary>
    /// Track the configured maximum gauge value (the gauge this configuration will be used upon)
    /// </summary>
    private readonly double configurationMaxValue;

    /// <summary>
    /// The dialog service.
    /// </summary>
    private readonly IDialogService dialogService;

    private readonly RangeFillModel fill;

    private readonly RangeAppearanceModel appearance;

    private readonly ObservableCollection<RangeModel> ranges;

    private bool IsDead { get; set; }

    /// <summary>
    /// Tears this model down.
    /// </summary>
    internal override void TearDown()
    {
        // Repeated calls do nothing once the model has been marked dead.
        if (IsDead)
            return;
        Fill.TearDown();
        Appearance.TearDown();
        foreach (var range in Ranges)
            range.TearDown();
        IsDead = true;
    }

    /// <summary>
    /// Initializes the gauge range view model.
    /// </summary>
    /// <param name="rangeStyle">A reference to the mutable range style configuration.</param>
    /// <param name="configurationMinValue">A reference to the minimum value the gauge is configured for.</param>
    /// <param name="configurationMaxValue">A reference to the maximum value the gauge is configured for.</param>
    /// <param name="dialogService">A reference to the dialog service.</param>
    public GaugeRangeViewModel(GaugeRangeStyle rangeStyle, double configurationMinValue, double configurationMaxValue, IDialogService dialogService)
    {
        this.rangeStyle = rangeStyle;
        this.configurationMinValue = configurationMinValue;
        this.configurationMaxValue = configurationMaxValue;
        this.dialogService = dialogService;
        // The fill and appearance models each receive StyleChanged as a callback. Only RangeModel,
        // through its min and max sliders, actually calls it.
        fill = new RangeFillModel(rangeStyle, OnStyleChanged, dialogService);
        appearance = new RangeAppearanceModel(rangeStyle, OnStyleChanged, dialogService);
        ranges = [];
        // Each range is named by its 1-based position when loaded, for example "Range 1" and
        // "Range 2".
        foreach (var range in this.rangeStyle.Ranges)
            Ranges.Add(new RangeModel($"Range {Ranges.Count + 1}", range, configurationMinValue, configurationMaxValue, OnStyleChanged, dialogService));
    }

    #region Configurable Properties

    public RangeFillModel Fill => fill;

    public RangeAppearanceModel Appearance => appearance;

    public ObservableCollection<RangeModel> Ranges => ranges;

    #endregion

    #region Commands

    [RelayCommand]
    private void AddRange()
    {
        // A new range starts at the configured minimum and spans 2 units. For a minimum of 0 that
        // is 0 to 2. It takes the style's current inner and outer positions.
        var range = new GaugeRange { MinValue = (float)configurationMinValue, MaxValue = (float)configurationMinValue + 2 };
        rangeStyle.Ranges.Add(range);
        // The name comes from the count before the add. After a deletion, a new range can share a
        // name with one that remains: with "Range 1" and "Range 2", deleting the first and adding
        // one gives a second "Range 2".
        Ranges.Add(new RangeModel($"Range {Ranges.Count + 1}", range, configurationMinValue, configurationMaxValue, OnStyleChanged, dialogService));
    }

    [RelayCommand]
    private void DeleteRange(RangeModel range)
    {
        // The range is removed from both the style and the view list, so the two stay in step. The
        // removed model is not torn down here.
        rangeStyle.Ranges.Remove(range.Range);
        Ranges.Remove(range);
    }

    #endregion
}

/// <summary>
/// This model wraps the Range Fill Properties.
/// </summary>
public class RangeFillModel
{
    /// <summary>
    /// Owns a reference to the model's range style.
    /// </summary>
    private readonly GaugeRangeStyle rangeStyle;

    /// <summary>
    /// Invoked when the style is changed.
    /// </summary>
    private readonly Action onStyleChanged;

    private bool fillEnabled;

    private readonly SliderViewModel fillInnerPosition;

    private readonly SliderViewModel fillOuterPosition;

    private readonly SliderViewModel fillBorderWidth;

    private readonly ColorSelectorViewModel fillColor;

    private readonly ColorSelectorViewModel fillBorderColor;

    /// <summary>
    /// Initializes the range fill model.
    /// </summary>
    internal RangeFillModel(GaugeRangeStyle rangeStyle, Action onStyleChanged, IDialogService dialogService)
    {
        this.rangeStyle = rangeStyle;
        this.onStyleChanged = onStyleChanged;
        // Demonstration pages that use the range and range fill models choose whether or not
        // the fill is enabled. Hard coded true.
        FillEnabled = true;
        // Fill positions move in steps of 0.1 and the border width moves in steps of 0.5, all
        // between the defaults defined on GaugeRangeStyle.
        fillInnerPosition = new SliderViewModel("Fill Inner Position", rangeStyle.FillInnerPosition, 0, 1, 0.1);
        FillInnerPosition.ValueChanged += FillInnerPosition_ValueChanged;
        fillOuterPosition = new SliderViewModel("Fill Outer Position", rangeStyle.FillOuterPosition, 0, 1, 0.1);
        FillOuterPosition.ValueChanged += FillOuterPosition_ValueChanged;
        fillBorderWidth = new SliderViewModel("Fill Border Width", rangeStyle.FillBorderWidth, 1, 10, 0.5);
        FillBorderWidth.ValueChanged += FillBorderWidth_ValueChanged;
        fillColor = new ColorSelectorViewModel("Fill Color", rangeStyle.FillColor, dialogService);
        FillColor.ColorChanged += FillColor_ColorChanged;
        fillBorderColor = new ColorSelectorViewModel("Fill Border Color", rangeStyle.FillBorderColor, dialogService);
        FillBorderColor.ColorChanged += FillBorderColor_ColorChanged;
    }

    #region Configurable Properties

    /// <summary>
    /// Write-only property: each assignment writes through to the style's FillEnabled.
    /// </summary>
    public bool FillEnabled
    {
        set
        {
            fillEnabled = value;
            rangeStyle.FillEnabled = value;
        }
    }

    public SliderViewModel FillInnerPosition => fillInnerPosition;

    public SliderViewModel FillOuterPosition => fillOuterPosition;

    public SliderViewModel FillBorderWidth => fillBorderWidth;

    public ColorSelectorViewModel FillColor => fillColor;

    public ColorSelectorViewModel FillBorderColor => fillBorderColor;

    #endregion

    #region Value Update Methods

    /// <summary>
    /// Tears this model down.
    /// </summary>
    internal void TearDown()
    {
        FillInnerPosition.TearDown();
        FillOuterPosition.TearDown();
        FillBorderWidth.TearDown();
        FillColor.TearDown();
        FillBorderColor.TearDown();
    }

    private void FillInnerPosition_ValueChanged(object? sender, EventArgs e)
    {
        rangeStyle.FillInnerPosition = FillInnerPosition.ValueFloat;
    }

    private void FillOuterPosition_ValueChanged(object? sender, EventArgs e)
    {
        rangeStyle.FillOuterPosition = FillOuterPosition.ValueFloat;
    }

    private void FillBorderWidth_ValueChanged(object? sender, EventArgs e)
    {
        rangeStyle.FillBorderWidth = FillBorderWidth.ValueFloat;
    }

    private void FillColor_ColorChanged(object? sender, EventArgs e)
    {
        rangeStyle.FillColor = FillColor.Color;
    }

    private void FillBorderColor_ColorChanged(object? sender, EventArgs e)
    {
        rangeStyle.FillBorderColor = FillBorderColor.Color;
    }

    #endregion
}

/// <summary>
/// This model wraps the Range Appearance properties.
/// </summary>
public class RangeAppearanceModel
{
    /// <summary>
    /// Owns a reference to the model's range style.
    /// </summary>
    private readonly GaugeRangeStyle rangeStyle;

    /// <summary>
    /// Invoked when the style is changed.
    /// </summary>
    private readonly Action onStyleChanged;

    /// <summary>
    /// These sliders change the style's positions, which AddRange then reads when it creates new
    /// ranges.
    /// </summary>
    private readonly SliderViewModel rangeInnerPosition;

    private readonly SliderViewModel rangeOuterPosition;

    private readonly SliderViewModel rangeBorderWidth;

    private readonly ColorSelectorViewModel rangeBorderColor;

    /// <summary>
    /// Initializes the range appearance model.
    /// </summary>
    internal RangeAppearanceModel(GaugeRangeStyle rangeStyle, Action onStyleChanged, IDialogService dialogService)
    {
        this.rangeStyle = rangeStyle;
        this.onStyleChanged = onStyleChanged;
        rangeInnerPosition = new SliderViewModel("Range Inner Position", rangeStyle.RangeInnerPosition, 0, 1, 0.1);
        RangeInnerPosition.ValueChanged += RangeInnerPosition_ValueChanged;
        rangeOuterPosition = new SliderViewModel("Range Outer Position", rangeStyle.RangeOuterPosition, 0, 1, 0.1);
        RangeOuterPosition.ValueChanged += RangeOuterPosition_ValueChanged;
        rangeBorderWidth = new SliderViewModel("Range Border Width", rangeStyle.RangeBorderWidth, 1, 10, 0.5);
        RangeBorderWidth.ValueChanged += RangeBorderWidth_ValueChanged;
        rangeBorderColor = new ColorSelectorViewModel("Range Border Color", rangeStyle.RangeBorderColor, dialogService);
        RangeBorderColor.ColorChanged += RangeBorderColor_ColorChanged;
    }

    #region Configurable Properties

    public SliderViewModel RangeInnerPosition => rangeInnerPosition;

    public SliderViewModel RangeOuterPosition => rangeOuterPosition;

    public SliderViewModel RangeBorderWidth => rangeBorderWidth;

    public ColorSelectorViewModel RangeBorderColor => rangeBorderColor;

    #endregion

    #region Value Update Methods

    /// <summary>
    /// Tears this model down.
    /// </summary>
    internal void TearDown()
    {
        RangeInnerPosition.TearDown();
        RangeOuterPosition.TearDown();
        RangeBorderWidth.TearDown();
        RangeBorderColor.TearDown();
    }

    private void RangeInnerPosition_ValueChanged(object? sender, EventArgs e)
    {
        rangeStyle.RangeInnerPosition = RangeInnerPosition.ValueFloat;
    }

    private void RangeOuterPosition_ValueChanged(object? sender, EventArgs e)
    {
        rangeStyle.RangeOuterPosition = RangeOuterPosition.ValueFloat;
    }

    private void RangeBorderWidth_ValueChanged(object? sender, EventArgs e)
    {
        rangeStyle.RangeBorderWidth = RangeBorderWidth.ValueFloat;
    }

    private void RangeBorderColor_ColorChanged(object? sender, EventArgs e)
    {
        rangeStyle.RangeBorderColor = RangeBorderColor.Color;
    }

    #endregion
}

/// <summary>
/// This model wraps a gauge range. A range is a min and max active region in a gauge.
/// </summary>
public class RangeModel
{
    /// <summary>
    /// Surfaces the range.
    /// </summary>
    internal GaugeRange Range => range;

    /// <summary>
    /// On style changed.
    /// </summary>
    private readonly Action onStyleChanged;

    /// <summary>
    /// The wrapped gauge range.
    /// </summary>
    private readonly GaugeRange range;

    /// <summary>
    /// The range name.
    /// </summary>
    private readonly string name;

    /// <summary>
    /// The range min value selector.
    /// </summary>
    private readonly SliderViewModel rangeMin;

    /// <summary>
    /// The range max value selector.
    /// </summary>
    private readonly SliderViewModel rangeMax;

    /// <summary>
    /// The range color.
    /// </summary>
    private readonly ColorSelectorViewModel color;

    /// <summary>
    /// Initializes the range model.
    /// </summary>
    internal RangeModel(string name, GaugeRange range, double configurationMinValue, double configurationMaxValue, Action onStyleChanged, IDialogService dialogService)
    {
        this.name = name;
        this.range = range;
        this.onStyleChanged = onStyleChanged;
        // Min and max both move in whole steps between the gauge's configured minimum and maximum,
        // and both use DefaultRangeInnerPosition as their default value.
        rangeMin = new SliderViewModel("Min", range.MinValue, configurationMinValue, configurationMaxValue, 1);
        rangeMin.ValueChanged += RangeMin_ValueChanged;
        rangeMax = new SliderViewModel("Max", range.MaxValue, configurationMinValue, configurationMaxValue, 1);
        rangeMax.ValueChanged += RangeMax_ValueChanged;
        color = new ColorSelectorViewModel("Color", range.Color, dialogService);
        color.ColorChanged += RangeColor_ColorChanged;
    }

    #region Configurable Properties

    /// <summary>
    /// Gets the range name.
    /// </summary>
    public string Name => name;

    /// <summary>
    /// Gets the range min selector.
    /// </summary>
    public SliderViewModel RangeMin => rangeMin;

    /// <summary>
    /// Gets the range max selector.
    /// </summary>
    public SliderViewModel RangeMax => rangeMax;

    /// <summary>
    /// Gets the range color picker.
    /// </summary>
    public ColorSelectorViewModel RangeColor => color;

    #endregion

    #region Value Update Methods

    /// <summary>
    /// Tears this model down.
    /// </summary>
    internal void TearDown()
    {
        rangeMin.TearDown();
        rangeMax.TearDown();
        color.TearDown();
    }

    /// <summary>
    /// Updates the range minimum value.
    /// </summary>
    private void RangeMin_ValueChanged(object? sender, EventArgs e)
    {
        // Min and max are written separately with no ordering check, so a min above the max can
        // reach the range.
        range.MinValue = rangeMin.ValueFloat;
        onStyleChanged();
    }

    /// <summary>
    /// Updates the range maximum value.
    /// </summary>
    private void RangeMax_ValueChanged(object? sender, EventArgs e)
    {
        // Only min and max changes call onStyleChanged. Colour changes only set the range's
        // colour.
        range.MaxValue = rangeMax.ValueFloat;
        onStyleChanged();
    }

    /// <summary>
    /// Updates the range color.
    /// </summary>
    private void RangeColor_ColorChanged(object? sender, EventArgs e)
    {
        range.Color = color.Color;
    }

    #endregion
}
