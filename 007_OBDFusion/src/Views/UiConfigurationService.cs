namespace OBDFusion.Views;

/// <summary>
/// The look that the app's views share.
/// </summary>
internal static class UiConfigurationService
{
    /// <summary>
    /// The chevron at the end of a row that opens more.
    /// </summary>
    public static ImageSource ChevronImageSource { get; } = ImageSource.FromFile("chevron.png");

    /// <summary>
    /// The colours of a horizontal line in the light and dark themes, and its height.
    /// </summary>
    public static Color HorizontalLineColorLight { get; } = Colors.LightGray;

    public static Color HorizontalLineColorDark { get; } = Colors.DimGray;

    public static double HorizontalLineHeight => 1;

    /// <summary>
    /// The corner radius of a rounded border.
    /// </summary>
    public static double DefaultBorderRadius => 10;
}
