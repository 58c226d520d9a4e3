using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using System.Runtime.CompilerServices;
using Color = WelmeBex.Mvvm.ViewModels.Color;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// Style editor for a gauge axis covering major and minor ticks, labels and the baseline.
/// </summary>
public class GaugeAxisViewModel : StyleViewModel
{
    readonly GaugeAxisStyle axisStyle;

    #region Fields
    readonly bool hideLabelsVisibleAndRotated;

    readonly SliderViewModel majorTicksWidth;
    readonly SliderViewModel majorTicksLength;
    readonly Color.ColorSelectorViewModel majorTicksColor;

    readonly SliderViewModel minorTicksWidth;
    readonly SliderViewModel minorTicksLength;
    readonly Color.ColorSelectorViewModel minorTicksColor;

    bool labelsVisible;
    bool labelsRotated;
    readonly Color.ColorSelectorViewModel labelsColor;
    readonly SliderViewModel labelsFontScale;
    readonly SliderViewModel labelsOffsetFromTickline;

    readonly SliderViewModel baselinePosition;
    readonly SliderViewModel baselineWidth;
    readonly Color.ColorSelectorViewModel baselineColor;
    #endregion

    #region Constructors
    /// <summary>
    /// The flag is kept for HasLabelsVisibleAndRotated; it defaults to false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GaugeAxisViewModel(GaugeAxisStyle axisStyle, IDialogService dialogService, bool hideLabelsVisibleAndRotated = false)
    {
    }
    #endregion

    #region Cleanup
    /// <summary>
    /// Every slider and colour selector is torn down and its handler detached, so a discarded axis
    /// editor stops writing to the axis style.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void TearDown()
    {
        majorTicksWidth.TearDown();
        majorTicksWidth.ValueChanged -= MajorTicksWidth_ValueChanged;

        majorTicksLength.TearDown();
        majorTicksLength.ValueChanged -= MajorTicksLength_ValueChanged;

        majorTicksColor.TearDown();
        majorTicksColor.ColorChanged -= MajorTicksColor_ColorChanged;

        minorTicksWidth.TearDown();
        minorTicksWidth.ValueChanged -= MinorTicksWidth_ValueChanged;

        minorTicksLength.TearDown();
        minorTicksLength.ValueChanged -= MinorTicksLength_ValueChanged;

        minorTicksColor.TearDown();
        minorTicksColor.ColorChanged -= MinorTicksColor_ColorChanged;

        labelsColor.TearDown();
        labelsColor.ColorChanged -= LabelsColor_ColorChanged;

        labelsFontScale.TearDown();
        labelsFontScale.ValueChanged -= LabelsFontScale_ValueChanged;

        labelsOffsetFromTickline.TearDown();
        labelsOffsetFromTickline.ValueChanged -= LabelsOffsetFromTickline_ValueChanged;

        baselinePosition.TearDown();
        baselinePosition.ValueChanged -= BaselinePosition_ValueChanged;

        baselineWidth.TearDown();
        baselineWidth.ValueChanged -= BaselineWidth_ValueChanged;

        baselineColor.TearDown();
        baselineColor.ColorChanged -= BaselineColor_ColorChanged;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Returns the constructor flag unchanged, so true here means the flag passed as
    /// hideLabelsVisibleAndRotated was true.
    /// </summary>
    public bool HasLabelsVisibleAndRotated
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => hideLabelsVisibleAndRotated;
    }

    public SliderViewModel MajorTicksWidth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => majorTicksWidth;
    }

    public SliderViewModel MajorTicksLength
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => majorTicksLength;
    }

    public Color.ColorSelectorViewModel MajorTicksColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => majorTicksColor;
    }

    public SliderViewModel MinorTicksWidth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => minorTicksWidth;
    }

    public SliderViewModel MinorTicksLength
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => minorTicksLength;
    }

    public Color.ColorSelectorViewModel MinorTicksColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => minorTicksColor;
    }

    public bool LabelsVisible
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    public bool LabelsRotated
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    public Color.ColorSelectorViewModel LabelsColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => labelsColor;
    }

    public SliderViewModel LabelsFontScale
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => labelsFontScale;
    }

    public SliderViewModel LabelsOffsetFromTickline
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => labelsOffsetFromTickline;
    }

    public SliderViewModel BaselinePosition
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => baselinePosition;
    }

    public SliderViewModel BaselineWidth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => baselineWidth;
    }

    public Color.ColorSelectorViewModel BaselineColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => baselineColor;
    }
    #endregion

    #region Event Handling
    [MethodImpl(MethodImplOptions.NoInlining)]
    void MajorTicksWidth_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void MajorTicksLength_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void MajorTicksColor_ColorChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void MinorTicksWidth_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void MinorTicksLength_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void MinorTicksColor_ColorChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LabelsColor_ColorChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LabelsFontScale_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LabelsOffsetFromTickline_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void BaselinePosition_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void BaselineWidth_ValueChanged(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void BaselineColor_ColorChanged(object sender, EventArgs e)
    {
    }
    #endregion
}
