/*
 * Edits the axis part of a gauge style: the width, length and color of major and minor ticks; the
 * tick labels' visibility, rotation, color, font scale and offset; and the baseline's position,
 * width and color. Each slider or color selector starts from the shared GaugeAxisStyle. Its change
 * handler writes the new value back into that style and calls OnStyleChanged, so the owning
 * designer can refresh the preview. The two label flags are plain properties that write through to
 * the style only when their value changes. TearDown tears down every editor and removes the
 * handlers the constructor supplied.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using System.Runtime.CompilerServices;
using Color = WelmeBex.Mvvm.ViewModels.Color;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

public class GaugeAxisViewModel : StyleViewModel
{
    /// <summary>
    /// The style object taken from the designer's configuration; every handler below mutates it in
    /// place.
    /// </summary>
    readonly GaugeAxisStyle axisStyle;

    #region Fields
    /// <summary>
    /// Fixed at construction and read back only, inverted, through HasLabelsVisibleAndRotated.
    /// </summary>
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
    /// hideLabelsVisibleAndRotated defaults to false, so callers that omit it, such as the compass
    /// designer, get HasLabelsVisibleAndRotated as true.
    /// </summary>
    public GaugeAxisViewModel(GaugeAxisStyle axisStyle, IDialogService dialogService, bool hideLabelsVisibleAndRotated = false)
    {
        this.axisStyle = axisStyle;
        this.hideLabelsVisibleAndRotated = hideLabelsVisibleAndRotated;

        // Width sliders are built with bounds 0 and 20 and 1 as the fourth argument. Length,
        // offset and position sliders use 0, 1 and 2, and the font scale slider uses 0, 2 and 2.
        majorTicksWidth = new SliderViewModel(0, 20, axisStyle.MajorTicks.Width, 1, MajorTicksWidth_ValueChanged, dialogService);
        majorTicksLength = new SliderViewModel(0, 1, axisStyle.MajorTicks.Length, 2, MajorTicksLength_ValueChanged, dialogService);
        majorTicksColor = new Color.ColorSelectorViewModel(axisStyle.MajorTicks.Color, MajorTicksColor_ColorChanged, dialogService);

        minorTicksWidth = new SliderViewModel(0, 20, axisStyle.MinorTicks.Width, 1, MinorTicksWidth_ValueChanged, dialogService);
        minorTicksLength = new SliderViewModel(0, 1, axisStyle.MinorTicks.Length, 2, MinorTicksLength_ValueChanged, dialogService);
        minorTicksColor = new Color.ColorSelectorViewModel(axisStyle.MinorTicks.Color, MinorTicksColor_ColorChanged, dialogService);

        // The label flags are copied as plain booleans; unlike the other settings they have no
        // editor object and change only through LabelsVisible and LabelsRotated.
        labelsVisible = axisStyle.TickLabels.Visible;
        labelsRotated = axisStyle.TickLabels.Rotate;
        labelsColor = new Color.ColorSelectorViewModel(axisStyle.TickLabels.Color, LabelsColor_ColorChanged, dialogService);
        labelsFontScale = new SliderViewModel(0, 2, axisStyle.TickLabels.FontScale, 2, LabelsFontScale_ValueChanged, dialogService);
        labelsOffsetFromTickline = new SliderViewModel(0, 1, axisStyle.TickLabels.OffsetFromTickline, 2, LabelsOffsetFromTickline_ValueChanged, dialogService);

        baselinePosition = new SliderViewModel(0, 1, axisStyle.Baseline.Position, 2, BaselinePosition_ValueChanged, dialogService);
        baselineWidth = new SliderViewModel(0, 20, axisStyle.Baseline.Width, 1, BaselineWidth_ValueChanged, dialogService);
        baselineColor = new Color.ColorSelectorViewModel(axisStyle.Baseline.Color, BaselineColor_ColorChanged, dialogService);
    }
    #endregion

    #region Cleanup
    internal override void TearDown()
    {
        // For each editor, TearDown is called on it before its handler is removed; the list
        // follows the constructor's order, so every handler passed there is detached.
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
    /// The opposite of the constructor flag: true unless hideLabelsVisibleAndRotated was true.
    /// </summary>
    public bool HasLabelsVisibleAndRotated
    {
        get => !hideLabelsVisibleAndRotated;
    }

    public SliderViewModel MajorTicksWidth
    {
        get => majorTicksWidth;
    }

    public SliderViewModel MajorTicksLength
    {
        get => majorTicksLength;
    }

    public Color.ColorSelectorViewModel MajorTicksColor
    {
        get => majorTicksColor;
    }

    public SliderViewModel MinorTicksWidth
    {
        get => minorTicksWidth;
    }

    public SliderViewModel MinorTicksLength
    {
        get => minorTicksLength;
    }

    public Color.ColorSelectorViewModel MinorTicksColor
    {
        get => minorTicksColor;
    }

    public bool LabelsVisible
    {
        get => labelsVisible;
        set
        {
            // Only when SetProperty reports a change is the style updated and StyleChanged raised;
            // writing the current value again does neither.
            if (SetProperty(ref labelsVisible, value))
            {
                axisStyle.TickLabels.Visible = value;
                OnStyleChanged();
            }
        }
    }

    public bool LabelsRotated
    {
        get => labelsRotated;
        set
        {
            // Same rule as LabelsVisible: the rotate flag reaches the style only on a real change.
            if (SetProperty(ref labelsRotated, value))
            {
                axisStyle.TickLabels.Rotate = value;
                OnStyleChanged();
            }
        }
    }

    public Color.ColorSelectorViewModel LabelsColor
    {
        get => labelsColor;
    }

    public SliderViewModel LabelsFontScale
    {
        get => labelsFontScale;
    }

    public SliderViewModel LabelsOffsetFromTickline
    {
        get => labelsOffsetFromTickline;
    }

    public SliderViewModel BaselinePosition
    {
        get => baselinePosition;
    }

    public SliderViewModel BaselineWidth
    {
        get => baselineWidth;
    }

    public Color.ColorSelectorViewModel BaselineColor
    {
        get => baselineColor;
    }
    #endregion

    #region Event Handling
    void MajorTicksWidth_ValueChanged(object? sender, EventArgs e)
    {
        // Each handler reads the editor's current value (ValueFloat for sliders, Color for
        // selectors), writes it into the matching part of axisStyle, and raises StyleChanged. For
        // example, moving the major tick width slider to 3 sets MajorTicks.Width to 3 before the
        // designer is told.
        axisStyle.MajorTicks.Width = majorTicksWidth.ValueFloat;
        OnStyleChanged();
    }

    void MajorTicksLength_ValueChanged(object? sender, EventArgs e)
    {
        axisStyle.MajorTicks.Length = majorTicksLength.ValueFloat;
        OnStyleChanged();
    }

    void MajorTicksColor_ColorChanged(object? sender, EventArgs e)
    {
        axisStyle.MajorTicks.Color = majorTicksColor.Color;
        OnStyleChanged();
    }

    void MinorTicksWidth_ValueChanged(object? sender, EventArgs e)
    {
        axisStyle.MinorTicks.Width = minorTicksWidth.ValueFloat;
        OnStyleChanged();
    }

    void MinorTicksLength_ValueChanged(object? sender, EventArgs e)
    {
        axisStyle.MinorTicks.Length = minorTicksLength.ValueFloat;
        OnStyleChanged();
    }

    void MinorTicksColor_ColorChanged(object? sender, EventArgs e)
    {
        axisStyle.MinorTicks.Color = minorTicksColor.Color;
        OnStyleChanged();
    }

    /// <summary>
    /// Label color, font scale and offset all go into axisStyle.TickLabels.
    /// </summary>
    void LabelsColor_ColorChanged(object? sender, EventArgs e)
    {
        axisStyle.TickLabels.Color = labelsColor.Color;
        OnStyleChanged();
    }

    void LabelsFontScale_ValueChanged(object? sender, EventArgs e)
    {
        axisStyle.TickLabels.FontScale = labelsFontScale.ValueFloat;
        OnStyleChanged();
    }

    void LabelsOffsetFromTickline_ValueChanged(object? sender, EventArgs e)
    {
        axisStyle.TickLabels.OffsetFromTickline = labelsOffsetFromTickline.ValueFloat;
        OnStyleChanged();
    }

    void BaselinePosition_ValueChanged(object? sender, EventArgs e)
    {
        // Baseline position is written like the other slider values, and the designer sees it
        // through the same StyleChanged event.
        axisStyle.Baseline.Position = baselinePosition.ValueFloat;
        OnStyleChanged();
    }

    void BaselineWidth_ValueChanged(object? sender, EventArgs e)
    {
        axisStyle.Baseline.Width = baselineWidth.ValueFloat;
        OnStyleChanged();
    }

    void BaselineColor_ColorChanged(object? sender, EventArgs e)
    {
        axisStyle.Baseline.Color = baselineColor.Color;
        OnStyleChanged();
    }
    #endregion
}
