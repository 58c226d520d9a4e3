/*
 * Builds a colour from three sliders. HueSelector gives a hue and raises HueChanged when it moves.
 * SaturationBrightnessSelector takes a hue through HueSelectedColor and adds saturation and
 * brightness from its own two sliders. It raises SelectedColorChanged on any of these three
 * changes, and Color then reads the current combination at full alpha.
 */
namespace OBDFusion.Views;

/// <summary>
/// A colour by its hue, saturation and brightness, each 0 to 1, and its alpha.
/// </summary>
public readonly record struct HSBColor(float Hue, float Saturation, float Brightness, float Alpha)
{
    public static HSBColor FromRgba(float hue, float saturation, float brightness, float alpha) => new(hue, saturation, brightness, alpha);

    /// <summary>
    /// Passes the four components to MAUI's Color.FromHsva unchanged, in hue, saturation, value,
    /// alpha order.
    /// </summary>
    public Microsoft.Maui.Graphics.Color ToColor() => Microsoft.Maui.Graphics.Color.FromHsva(Hue, Saturation, Brightness, Alpha);
}

/// <summary>
/// Picks a hue, 0 to 1.
/// </summary>
public class HueSelector : ContentView
{
    private readonly Slider slider = new() { Maximum = 1 };

    public HueSelector()
    {
        Content = slider;
        // Both event arguments are ignored, so listeners read SelectedHue for the new value.
        slider.ValueChanged += (_, _) => HueChanged?.Invoke(this, EventArgs.Empty);
    }

    public float SelectedHue => (float)slider.Value;

    public event EventHandler? HueChanged;
}

/// <summary>
/// Picks the saturation and brightness of the hue given.
/// </summary>
public class SaturationBrightnessSelector : ContentView
{
    private readonly Slider saturation = new() { Maximum = 1, Value = 1 };
    private readonly Slider brightness = new() { Maximum = 1, Value = 1 };
    /// <summary>
    /// Color reads only the Hue of this colour. It starts at hue 0 with full saturation, brightness
    /// and alpha.
    /// </summary>
    private HSBColor hueSelectedColor = HSBColor.FromRgba(0, 1, 1, 1);

    public SaturationBrightnessSelector()
    {
        Content = new VerticalStackLayout { Children = { saturation, brightness } };
        saturation.ValueChanged += (_, _) => SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        brightness.ValueChanged += (_, _) => SelectedColorChanged?.Invoke(this, EventArgs.Empty);
    }

    public HSBColor HueSelectedColor
    {
        get => hueSelectedColor;
        set
        {
            hueSelectedColor = value;
            // Raised even when only the hue changed, so listeners read Color again.
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Hue 0.5 with the sliders at 0.2 and 0.8 gives HSB (0.5, 0.2, 0.8) with alpha 1.
    /// </summary>
    public WelmeBex.Core.Graphics.Color Color =>
        WelmeBex.Core.Graphics.Color.FromMaui(HSBColor.FromRgba(hueSelectedColor.Hue, (float)saturation.Value, (float)brightness.Value, 1).ToColor());

    public event EventHandler? SelectedColorChanged;
}
