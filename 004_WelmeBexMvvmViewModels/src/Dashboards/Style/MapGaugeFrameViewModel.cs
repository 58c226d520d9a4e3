using System.CodeDom.Compiler;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents a view model for <see cref="GaugeFrameStyle"/>.</summary>
public partial class MapGaugeFrameViewModel : StyleViewModel
{
    private readonly GaugeFrameStyle frameStyle;

    private readonly SliderViewModel bevelWidth;

    private readonly SliderViewModel bevelFlatness;

    private readonly ColorSelectorViewModel bevelColor1;

    private readonly ColorSelectorViewModel bevelColor2;

    private bool isGlassEffectEnabled;

    private readonly ColorSelectorViewModel glassEffectColor;

    /// <summary>Initializes a new instance of the <see cref="MapGaugeFrameViewModel"/> class.</summary>
    /// <param name="frameStyle">The <see cref="GaugeFrameStyle"/> to use as a template.</param>
    /// <param name="dialogService">Reference to an instance of <see cref="IDialogService"/>.</param>
    public MapGaugeFrameViewModel(GaugeFrameStyle frameStyle, IDialogService dialogService)
    {
        this.frameStyle = frameStyle;

        // Bevel width is limited to 0 through 40 by the slider range.
        bevelWidth = new SliderViewModel(0, 40, frameStyle.BevelWidth, 0, BevelWidth_ValueChanged, dialogService);

        // Flatness is limited to 0 through 100, read as a percentage by the slider.
        bevelFlatness = new SliderViewModel(0, 100, frameStyle.BevelFlatness, 0, BevelFlatness_ValueChanged, dialogService);

        bevelColor1 = new ColorSelectorViewModel(frameStyle.BevelColor1, BevelColor1_ColorChanged, dialogService);

        bevelColor2 = new ColorSelectorViewModel(frameStyle.BevelColor2, BevelColor2_ColorChanged, dialogService);

        isGlassEffectEnabled = frameStyle.GlassEffect;

        glassEffectColor = new ColorSelectorViewModel(frameStyle.GlassColor, GlassEffectColor_ColorChanged, dialogService);
    }

    /// <summary>Gets the <see cref="SliderViewModel"/> that determines bevel width.</summary>
    public SliderViewModel BevelWidth => bevelWidth;

    /// <summary>Gets the <see cref="SliderViewModel"/> that determines bevel flatness.</summary>
    public SliderViewModel BevelFlatness => bevelFlatness;

    /// <summary>Gets the <see cref="ColorSelectorViewModel"/> that selects the first bevel color.</summary>
    public ColorSelectorViewModel BevelColor1 => bevelColor1;

    /// <summary>Gets the <see cref="ColorSelectorViewModel"/> that selects the second bevel color.</summary>
    public ColorSelectorViewModel BevelColor2 => bevelColor2;

    /// <summary>Sets a value indicating whether the glass effect is enabled.</summary>
    public bool IsGlassEffectEnabled
    {
        get => isGlassEffectEnabled;
        set
        {
            // SetProperty returns false for an unchanged value, so repeated writes raise no extra
            // style notifications.
            if (SetProperty(ref isGlassEffectEnabled, value))
            {
                frameStyle.GlassEffect = value;
                OnStyleChanged();
            }
        }
    }

    /// <summary>Gets the <see cref="ColorSelectorViewModel"/> that selects the glass effect color.</summary>
    public ColorSelectorViewModel GlassEffectColor => glassEffectColor;

    /// <summary>Swaps the bevel colors.</summary>
    [RelayCommand]
    private void SwapBevelColors()
    {
        // This swaps the selectors' colors; each raises ColorChanged, which writes it to the style
        // and raises a style change.
        var color = BevelColor1.Color;
        BevelColor1.Color = BevelColor2.Color;
        BevelColor2.Color = color;
    }

    /// <inheritdoc/>
    internal override void TearDown()
    {
        // Each handler subscribed in the constructor is removed here, so the child view models
        // stop writing into frameStyle after teardown.
        bevelWidth.ValueChanged -= BevelWidth_ValueChanged;
        bevelFlatness.ValueChanged -= BevelFlatness_ValueChanged;

        bevelColor1.ColorChanged -= BevelColor1_ColorChanged;
        bevelColor2.ColorChanged -= BevelColor2_ColorChanged;

        glassEffectColor.ColorChanged -= GlassEffectColor_ColorChanged;
    }

    private void BevelWidth_ValueChanged(object? sender, EventArgs e)
    {
        // Every slider move writes straight into the shared frame style, then notifies so the
        // preview redraws.
        frameStyle.BevelWidth = bevelWidth.ValueFloat;

        OnStyleChanged();
    }

    private void BevelFlatness_ValueChanged(object? sender, EventArgs e)
    {
        frameStyle.BevelFlatness = bevelFlatness.ValueFloat;

        OnStyleChanged();
    }

    private void BevelColor1_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.BevelColor1 = BevelColor1.Color;

        OnStyleChanged();
    }

    private void BevelColor2_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.BevelColor2 = BevelColor2.Color;

        OnStyleChanged();
    }

    private void GlassEffectColor_ColorChanged(object? sender, EventArgs e)
    {
        // Setting a color does not change IsGlassEffectEnabled.
        frameStyle.GlassColor = GlassEffectColor.Color;

        OnStyleChanged();
    }
}
