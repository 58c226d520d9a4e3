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
}
