/*
 * Wraps a GaugeFrameStyle so its frame colors, bevel, title and glass settings can be edited
 * through color selectors and sliders. The constructor seeds each selector from the style's
 * current value and subscribes a handler that copies the edited value back into the same style
 * object. Title position sliders exist only when title position may change, and the alternate
 * color, bevel line length and glass color selectors exist only when the glass effect is not
 * hidden; otherwise those fields stay null. TearDown releases every selector once, and only the
 * glass toggle calls OnStyleChanged.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;

#nullable enable
namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// Models the gauge frame.
/// </summary>
public partial class GaugeFrameViewModel : StyleViewModel
{
    /// <summary>
    /// Owns a reference to the frame style.
    /// </summary>
    private readonly GaugeFrameStyle frameStyle;

    /// <summary>
    /// Inner color stack.
    /// </summary>
    private readonly ColorSelectorViewModel backgroundInnerColor;

    private readonly ColorSelectorViewModel backgroundOuterColor;

    private readonly SliderViewModel backgroundGradientRadius;

    private readonly ColorSelectorViewModel backgroundBackInnerColor;

    /// <summary>
    /// Null when the glass effect is hidden; when present it edits the same style property as
    /// backgroundBackInnerColor.
    /// </summary>
    private readonly ColorSelectorViewModel alternateBackgroundBackInnerColor;

    private readonly ColorSelectorViewModel backgroundBackOuterColor;

    private readonly SliderViewModel backgroundBackGradientRadius;

    private readonly SliderViewModel bevelWidth;

    private readonly SliderViewModel bevelFlatness;

    private readonly SliderViewModel bevelLineLength;

    private readonly ColorSelectorViewModel bevelColor1;

    private readonly ColorSelectorViewModel bevelColor2;

    /// <summary>
    /// Set to true in the constructor, though HasTitle is virtual and can report otherwise in a
    /// derived class.
    /// </summary>
    private readonly bool hasTitle;

    private readonly ColorSelectorViewModel titleColor;

    private readonly SliderViewModel titleFontScale;

    private readonly SliderViewModel titlePosition;

    private readonly SliderViewModel titleHorizontalPosition;

    private readonly bool hasGlassEffect;

    /// <summary>
    /// Guards TearDown so a second call does nothing.
    /// </summary>
    private bool IsDead { get; set; }

    /// <summary>
    /// Backing field for IsGlassEffectEnabled; it starts false.
    /// </summary>
    private bool isGlassEffectEnabled;

    private readonly ColorSelectorViewModel glassEffectColor;

    /// <summary>
    /// Tears this model down.
    /// </summary>
    internal override void TearDown()
    {
        // Returns early after the first teardown, so child selectors are never torn down twice.
        if (IsDead)
            return;
        BackgroundOuterColor.TearDown();
        BackgroundInnerColor.TearDown();
        BackgroundGradientRadius.TearDown();
        BackgroundBackGradientRadius.TearDown();
        BackgroundBackInnerColor.TearDown();
        BackgroundBackOuterColor.TearDown();
        BevelWidth.TearDown();
        BevelFlatness.TearDown();
        BevelColor1.TearDown();
        BevelColor2.TearDown();
        // These members can be null, either because the glass or title-position options were
        // hidden or because a derived HasTitle returned false, so they use null-conditional calls;
        // the ones above are always created.
        TitleColor?.TearDown();
        TitleFontScale?.TearDown();
        TitlePosition?.TearDown();
        TitleHorizontalPosition?.TearDown();
        AlternateBackgroundBackInnerColor?.TearDown();
        BevelLineLength?.TearDown();
        GlassEffectColor?.TearDown();
        // Set only after every child has been torn down.
        IsDead = true;
    }

    /// <summary>
    /// Gets the title position minimum value.
    /// </summary>
    protected virtual double TitlePositionMinimumValue => 0.0;

    /// <summary>
    /// Gets the title position maximum value.
    /// </summary>
    protected virtual double TitlePositionMaximumValue => 0.0;

    /// <summary>
    /// Gets the title horizontal position minimum value.
    /// </summary>
    protected virtual double TitleHorizontalPositionMinimumValue => 0.0;

    /// <summary>
    /// Gets the title horizontal position maximum value.
    /// </summary>
    protected virtual double TitleHorizontalPositionMaximumValue => 0.0;

    /// <summary>
    /// Initializes the gauge frame view model.
    /// </summary>
    /// <param name="frameStyle">Frame style to be wrapped by this model.</param>
    /// <param name="dialogService">A dialog service.</param>
    /// <param name="hideGlassEffect">An optional flag to hide the model's glass effect.</param>
    /// <param name="hideTitlePosition">An optional flag to hide the title position (demonstration pages using this model cannot change title position).</param>
    public GaugeFrameViewModel(GaugeFrameStyle frameStyle, IDialogService dialogService, bool hideGlassEffect = false, bool hideTitlePosition = false)
    {
        // Stored first because every change handler subscribed below writes into this style.
        this.frameStyle = frameStyle;
        backgroundOuterColor = new ColorSelectorViewModel("Background Outer Color", frameStyle.OuterBackgroundColor, dialogService);
        // The property reads the field, so the field must be assigned on the line above before
        // subscribing.
        BackgroundOuterColor.ColorChanged += BackgroundOuterColor_ColorChanged;
        backgroundInnerColor = new ColorSelectorViewModel("Background Inner Color", frameStyle.InnerBackgroundColor, dialogService);
        backgroundInnerColor.ColorChanged += BackgroundInnerColor_ColorChanged;
        // The starting value comes from the style; 0 and 5 bound the slider, like 0 and 20 for
        // bevel width below.
        backgroundGradientRadius = new SliderViewModel("Background Gradient Radius", frameStyle.BackgroundGradientRadius, 0, 5, 0.1);
        BackgroundGradientRadius.ValueChanged += BackgroundGradientRadius_ValueChanged;
        backgroundBackInnerColor = new ColorSelectorViewModel("Background Back Inner Color", frameStyle.InnerBackgroundBackColor, dialogService);
        BackgroundBackInnerColor.ColorChanged += BackgroundBackInnerColor_ColorChanged;
        backgroundBackOuterColor = new ColorSelectorViewModel("Background Back Outer Color", frameStyle.OuterBackgroundBackColor, dialogService);
        BackgroundBackOuterColor.ColorChanged += BackgroundBackOuterColor_ColorChanged;
        backgroundBackGradientRadius = new SliderViewModel("Background Back Gradient Radius", frameStyle.BackgroundBackGradientRadius, 0, 5, 0.1);
        BackgroundBackGradientRadius.ValueChanged += BackgroundBackGradientRadius_ValueChanged;
        bevelWidth = new SliderViewModel("Bevel Width", frameStyle.BevelWidth, 0, 20, 0.5);
        BevelWidth.ValueChanged += BevelWidth_ValueChanged;
        bevelFlatness = new SliderViewModel("Bevel Flatness", frameStyle.BevelFlatness, 0, 10, 0.1);
        BevelFlatness.ValueChanged += BevelFlatness_ValueChanged;
        bevelColor1 = new ColorSelectorViewModel("Bevel Color", frameStyle.BevelColor1, dialogService);
        BevelColor1.ColorChanged += BevelColor1_ColorChanged;
        bevelColor2 = new ColorSelectorViewModel("Bevel Color2", frameStyle.BevelColor2, dialogService);
        BevelColor2.ColorChanged += BevelColor2_ColorChanged;
        // Every frame style has a title.
        hasTitle = true;
        // Computed before the title block, which reads it to decide whether to create the position
        // sliders.
        CanChangeTitlePosition = !hideTitlePosition;
        // HasTitle is virtual, so a derived override runs here before the derived constructor
        // body; it must not depend on state that constructor sets.
        if (HasTitle)
        {
            titleColor = new ColorSelectorViewModel("Title Color", frameStyle.TitleColor, dialogService);
            TitleColor.ColorChanged += TitleColor_ColorChanged;
            titleFontScale = new SliderViewModel("Title Font Scale", frameStyle.TitleFontScale, 0.0, 1.0, 0.1);
            TitleFontScale.ValueChanged += TitleFontScale_ValueChanged;
            if (CanChangeTitlePosition)
            {
                // The bounds come from virtual properties that return 0.0 in this class, so here
                // the slider spans 0 to 0 unless a derived class overrides them.
                titlePosition = new SliderViewModel("Title Position", frameStyle.TitlePosition, TitlePositionMinimumValue, TitlePositionMaximumValue, 0.1);
                TitlePosition.ValueChanged += TitlePosition_ValueChanged;
                titleHorizontalPosition = new SliderViewModel("Title Horizontal Position", frameStyle.TitleHorizontalPosition, TitleHorizontalPositionMinimumValue, TitleHorizontalPositionMaximumValue, 0.1);
                TitleHorizontalPosition.ValueChanged += TitleHorizontalPosition_ValueChanged;
            }
        }
        hasGlassEffect = !hideGlassEffect;
        // Returning here leaves the alternate color, bevel line length and glass color fields null
        // and both Has flags false.
        if (hideGlassEffect)
            return;
        // Seeded from InnerBackgroundBackColor, the same style value as the back inner color
        // selector, and its handler writes that property back.
        alternateBackgroundBackInnerColor = new ColorSelectorViewModel("Alternate Back Inner Color", frameStyle.InnerBackgroundBackColor, dialogService);
        AlternateBackgroundBackInnerColor.ColorChanged += AlternateBackgroundBackInnerColor_ColorChanged;
        // Edits the style's FrameThickness within 0 to 1; no step argument is passed, unlike the
        // other sliders.
        bevelLineLength = new SliderViewModel("Bevel Line Length", frameStyle.FrameThickness, 0.0, 1.0);
        BevelLineLength.ValueChanged += BevelLineLength_ValueChanged;
        HasAlternateBackgroundBackInnerColor = true;
        HasBevelLineLength = true;
        // The field already starts false, so the setter returns at its equality check and neither
        // writes the style nor raises OnStyleChanged.
        IsGlassEffectEnabled = false;
        glassEffectColor = new ColorSelectorViewModel("Glass Effect Color", frameStyle.GlassColor, dialogService);
        GlassEffectColor.ColorChanged += GlassEffectColor_ColorChanged;
    }

    #region Commands

    /// <summary>
    /// The toolkit's source generator turns this method into a SwapBackgroundInnerColorsCommand
    /// property for binding.
    /// </summary>
    [RelayCommand]
    private void SwapBackgroundInnerColors()
    {
        // Requires the glass effect not to be hidden, since AlternateBackgroundBackInnerColor is
        // null then. Example: inner color A and alternate color B become B and A, and the glass
        // flag flips from false to true; a second call restores A and B and turns the glass off.
        var color = BackgroundInnerColor.Color;
        BackgroundInnerColor.Color = AlternateBackgroundBackInnerColor.Color;
        AlternateBackgroundBackInnerColor.Color = color;
        // Reads the field and writes through the property, so the style's GlassEffect flag is
        // updated and OnStyleChanged is raised.
        IsGlassEffectEnabled = !isGlassEffectEnabled;
    }

    /// <summary>
    /// Generates SwapBevelColorsCommand; unlike the background swap it touches no glass state.
    /// </summary>
    [RelayCommand]
    private void SwapBevelColors()
    {
        // Uses a temporary so both colors can be exchanged in place.
        var color = BevelColor1.Color;
        BevelColor1.Color = BevelColor2.Color;
        BevelColor2.Color = color;
    }

    #endregion

    #region Configurable Properties

    public ColorSelectorViewModel BackgroundInnerColor => backgroundInnerColor;

    public ColorSelectorViewModel BackgroundOuterColor => backgroundOuterColor;

    public SliderViewModel BackgroundGradientRadius => backgroundGradientRadius;

    public ColorSelectorViewModel BackgroundBackInnerColor => backgroundBackInnerColor;

    public ColorSelectorViewModel AlternateBackgroundBackInnerColor => alternateBackgroundBackInnerColor;

    /// <summary>
    /// Assigned only in the constructor, true when the alternate color selector exists.
    /// </summary>
    public bool HasAlternateBackgroundBackInnerColor { get; }

    public ColorSelectorViewModel BackgroundBackOuterColor => backgroundBackOuterColor;

    public SliderViewModel BackgroundBackGradientRadius => backgroundBackGradientRadius;

    public SliderViewModel BevelWidth => bevelWidth;

    public SliderViewModel BevelFlatness => bevelFlatness;

    public SliderViewModel BevelLineLength => bevelLineLength;

    /// <summary>
    /// True only when the bevel line length slider was created.
    /// </summary>
    public bool HasBevelLineLength { get; }

    public ColorSelectorViewModel BevelColor1 => bevelColor1;

    public ColorSelectorViewModel BevelColor2 => bevelColor2;

    /// <summary>
    /// Virtual and read in the constructor, so an override decides whether title selectors are
    /// built.
    /// </summary>
    public virtual bool HasTitle => hasTitle;

    /// <summary>
    /// When false, TitlePosition and TitleHorizontalPosition return null.
    /// </summary>
    public bool CanChangeTitlePosition { get; }

    public ColorSelectorViewModel TitleColor => titleColor;

    public SliderViewModel TitleFontScale => titleFontScale;

    public SliderViewModel TitlePosition => titlePosition;

    public SliderViewModel TitleHorizontalPosition => titleHorizontalPosition;

    public bool HasGlassEffect => hasGlassEffect;

    /// <summary>
    /// Toggling this writes straight to the style's GlassEffect flag instead of going through a
    /// selector.
    /// </summary>
    public bool IsGlassEffectEnabled
    {
        get => isGlassEffectEnabled;
        set
        {
            // Skipping equal values avoids raising OnStyleChanged when nothing changed.
            if (isGlassEffectEnabled == value)
                return;
            isGlassEffectEnabled = value;
            // The field is updated first so the style receives the new value.
            frameStyle.GlassEffect = isGlassEffectEnabled;
            OnStyleChanged();
        }
    }

    public ColorSelectorViewModel GlassEffectColor => glassEffectColor;

    #endregion

    #region Value Updates

    /// <summary>
    /// Each handler below reads the selector's current value and writes it to the matching style
    /// property; none of them calls OnStyleChanged.
    /// </summary>
    private void BackgroundOuterColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.OuterBackgroundColor = BackgroundOuterColor.Color;
    }

    private void BackgroundInnerColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.InnerBackgroundColor = BackgroundInnerColor.Color;
    }

    private void BackgroundGradientRadius_ValueChanged(object? sender, EventArgs e)
    {
        // Sliders hold doubles, and ValueFloat supplies the value in the form the style property
        // takes.
        frameStyle.BackgroundGradientRadius = BackgroundGradientRadius.ValueFloat;
    }

    private void BackgroundBackInnerColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.InnerBackgroundBackColor = BackgroundBackInnerColor.Color;
    }

    private void BackgroundBackOuterColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.OuterBackgroundBackColor = BackgroundBackOuterColor.Color;
    }

    private void BackgroundBackGradientRadius_ValueChanged(object? sender, EventArgs e)
    {
        frameStyle.BackgroundBackGradientRadius = BackgroundBackGradientRadius.ValueFloat;
    }

    private void BevelWidth_ValueChanged(object? sender, EventArgs e)
    {
        frameStyle.BevelWidth = BevelWidth.ValueFloat;
    }

    private void BevelFlatness_ValueChanged(object? sender, EventArgs e)
    {
        frameStyle.BevelFlatness = BevelFlatness.ValueFloat;
    }

    private void BevelColor1_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.BevelColor1 = BevelColor1.Color;
    }

    private void BevelColor2_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.BevelColor2 = BevelColor2.Color;
    }

    private void TitlePosition_ValueChanged(object? sender, EventArgs e)
    {
        // Only subscribed when title position may change, so it never runs for a hidden title
        // position.
        frameStyle.TitlePosition = TitlePosition.ValueFloat;
    }

    private void TitleHorizontalPosition_ValueChanged(object? sender, EventArgs e)
    {
        frameStyle.TitleHorizontalPosition = TitleHorizontalPosition.ValueFloat;
    }

    private void TitleFontScale_ValueChanged(object? sender, EventArgs e)
    {
        frameStyle.TitleFontScale = TitleFontScale.ValueFloat;
    }

    private void TitleColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.TitleColor = TitleColor.Color;
    }

    /// <summary>
    /// Writes the same style property as the back inner color handler, so whichever selector
    /// changes last decides InnerBackgroundBackColor.
    /// </summary>
    private void AlternateBackgroundBackInnerColor_ColorChanged(object? sender, EventArgs e)
    {
        frameStyle.InnerBackgroundBackColor = AlternateBackgroundBackInnerColor.Color;
    }

    private void BevelLineLength_ValueChanged(object? sender, EventArgs e)
    {
        // The bevel line length slider is stored in the style's FrameThickness.
        frameStyle.FrameThickness = BevelLineLength.ValueFloat;
    }

    private void GlassEffectColor_ColorChanged(object? sender, EventArgs e)
    {
        // Only reachable when the glass effect is not hidden, since the selector is created only
        // then.
        frameStyle.GlassColor = GlassEffectColor.Color;
    }

    #endregion
}
