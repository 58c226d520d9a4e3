/*
 * Edits the rose part of a compass gauge style: a visibility flag, three sliders for width, major
 * length and minor length, and a color selector. Each editor starts from the rose style's current
 * value. Its change handler writes the new value straight into the shared GaugeCompassRoseStyle
 * and calls OnStyleChanged, so the owning designer can refresh. TearDown detaches those handlers
 * so that a discarded editor no longer writes into the style.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using System.Runtime.CompilerServices;
using Color = WelmeBex.Mvvm.ViewModels.Color;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

public class CompassGaugeRoseViewModel : StyleViewModel
{
    readonly GaugeCompassRoseStyle roseStyle;

    #region Fields
    /// <summary>
    /// Mirror of roseStyle.Visible, kept in step by the RoseVisible setter.
    /// </summary>
    bool roseVisible;

    readonly SliderViewModel roseWidth;
    readonly SliderViewModel roseMajorLength;
    readonly SliderViewModel roseMinorLength;
    readonly Color.ColorSelectorViewModel roseColor;
    #endregion

    #region Constructors
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CompassGaugeRoseViewModel(GaugeCompassRoseStyle roseStyle, IDialogService dialogService)
    {
        // The editors start from the rose's values and write their changes back to it.
        this.roseStyle = roseStyle;
        roseVisible = roseStyle.Visible;
        // Each handler passed here is the one TearDown later removes from ValueChanged or
        // ColorChanged.
        roseWidth = new SliderViewModel(0, 1, roseStyle.Width, 2, RoseWidth_ValueChanged, dialogService);
        roseMajorLength = new SliderViewModel(0, 1, roseStyle.MajorLength, 2, RoseMajorLength_ValueChanged, dialogService);
        roseMinorLength = new SliderViewModel(0, 1, roseStyle.MinorLength, 2, RoseMinorLength_ValueChanged, dialogService);
        roseColor = new Color.ColorSelectorViewModel(roseStyle.Color, RoseColor_ColorChanged, dialogService);
    }
    #endregion

    #region Properties
    public bool RoseVisible
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Writes both the field and the style, then raises both notifications on every set,
            // even when the value is unchanged.
            roseVisible = value;
            roseStyle.Visible = value;
            OnPropertyChanged();
            OnStyleChanged();
        }
    }

    public SliderViewModel RoseWidth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => roseWidth;
    }

    public SliderViewModel RoseMajorLength
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => roseMajorLength;
    }

    public SliderViewModel RoseMinorLength
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => roseMinorLength;
    }

    public Color.ColorSelectorViewModel RoseColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => roseColor;
    }
    #endregion

    #region Methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void TearDown()
    {
        // Each editor is torn down first, then its handler is removed from its change event.
        roseWidth.TearDown();
        roseWidth.ValueChanged -= RoseWidth_ValueChanged;

        roseMajorLength.TearDown();
        roseMajorLength.ValueChanged -= RoseMajorLength_ValueChanged;

        roseMinorLength.TearDown();
        roseMinorLength.ValueChanged -= RoseMinorLength_ValueChanged;

        roseColor.TearDown();
        roseColor.ColorChanged -= RoseColor_ColorChanged;
    }
    #endregion

    #region Event Handling
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RoseWidth_ValueChanged(object sender, EventArgs e)
    {
        // ValueFloat is copied into the style, and OnStyleChanged notifies the designer, which
        // subscribed StyleEdited to StyleChanged.
        roseStyle.Width = roseWidth.ValueFloat;
        OnStyleChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RoseMajorLength_ValueChanged(object sender, EventArgs e)
    {
        roseStyle.MajorLength = roseMajorLength.ValueFloat;
        OnStyleChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RoseMinorLength_ValueChanged(object sender, EventArgs e)
    {
        roseStyle.MinorLength = roseMinorLength.ValueFloat;
        OnStyleChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RoseColor_ColorChanged(object sender, EventArgs e)
    {
        // Colors flow the same way: the selector's Color replaces the rose style's color before
        // the designer is told.
        roseStyle.Color = roseColor.Color;
        OnStyleChanged();
    }
    #endregion
}
