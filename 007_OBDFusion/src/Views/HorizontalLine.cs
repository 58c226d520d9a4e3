namespace OBDFusion.Views;

/// <summary>
/// A simple BoxView control that is a border for a grouped collection
/// </summary>
public class HorizontalLine : BoxView
{
    /// <summary>
    /// Constructor
    /// </summary>
    public HorizontalLine()
    {
        // The colour follows the light or dark app theme automatically, with no handler needed
        // here.
        this.SetAppThemeColor(BackgroundColorProperty, UiConfigurationService.HorizontalLineColorLight, UiConfigurationService.HorizontalLineColorDark);
        // Only the height is set; the width is left to the layout, so the line stretches to fill
        // its container.
        HeightRequest = UiConfigurationService.HorizontalLineHeight;
    }
}
