using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents a view model for <see cref="GaugeFrameStyle"/>.</summary>
public class RadialGaugeFrameViewModel : GaugeValueFrameViewModel
{
    private readonly GaugeRadialFrameStyle frameStyle;

    private readonly SliderViewModel startAngle;

    private readonly SliderViewModel endAngle;
    private bool isMinMaxVisible;

    private readonly ColorSelectorViewModel minColor;

    private readonly ColorSelectorViewModel maxColor;

    /// <summary>The angles, min/max and value editors of a radial frame.</summary>
    public RadialGaugeFrameViewModel(GaugeRadialFrameStyle frameStyle, IDialogService dialogService)
        : base(frameStyle, frameStyle, dialogService)
    {
        this.frameStyle = frameStyle;
        startAngle = new SliderViewModel(0, 360, frameStyle.AngleStart, 0, StartAngle_ValueChanged, dialogService);
        endAngle = new SliderViewModel(0, 360, frameStyle.AngleEnd, 0, EndAngle_ValueChanged, dialogService);
        isMinMaxVisible = frameStyle.MinMaxVisible;
        minColor = new ColorSelectorViewModel(frameStyle.MinColor, MinColor_ColorChanged, dialogService);
        maxColor = new ColorSelectorViewModel(frameStyle.MaxColor, MaxColor_ColorChanged, dialogService);
    }

    /// <summary>Gets the <see cref="SliderViewModel"/> that determines the start angle.</summary>
    public SliderViewModel StartAngle => startAngle;

    /// <summary>Gets the <see cref="SliderViewModel"/> that determines the end angle.</summary>
    public SliderViewModel EndAngle => endAngle;

    /// <summary>Sets a value indicating whether the minmax is visible.</summary>
    public bool IsMinMaxVisible
    {
        get => isMinMaxVisible;
        set
        {
            // Only a real change raises a style notification.
            if (SetProperty(ref isMinMaxVisible, value))
            {
                frameStyle.MinMaxVisible = value;
                OnStyleChanged();
            }
        }
    }

    /// <summary>Gets the <see cref="ColorSelectorViewModel"/> that selects the min color.</summary>
    public ColorSelectorViewModel MinColor => minColor;

    /// <summary>Gets the <see cref="ColorSelectorViewModel"/> that selects the max color.</summary>
    public ColorSelectorViewModel MaxColor => maxColor;

    /// <inheritdoc/>
    internal override void TearDown()
    {
        // Must mirror the subscriptions exactly; a missed handler keeps writing into frameStyle
        // after teardown.
        minColor.ColorChanged -= MinColor_ColorChanged;
        maxColor.ColorChanged -= MaxColor_ColorChanged;

        startAngle.ValueChanged -= StartAngle_ValueChanged;
        endAngle.ValueChanged -= EndAngle_ValueChanged;
        base.TearDown();
    }

    private void MaxColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.MaxColor = MaxColor.Color;

        OnStyleChanged();
    }

    private void MinColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.MinColor = MinColor.Color;

        OnStyleChanged();
    }

    private void StartAngle_ValueChanged(object? sender, EventArgs e)
    {
        // The start angle is written on its own, with no check against the end angle, so the two
        // can cross.
        frameStyle.AngleStart = startAngle.ValueFloat;

        OnStyleChanged();
    }

    private void EndAngle_ValueChanged(object? sender, EventArgs e)
    {
        frameStyle.AngleEnd = endAngle.ValueFloat;

        OnStyleChanged();
    }
}
