using WelmeBex.Mvvm.Core.Primitives;
using Microsoft.Maui.Controls; 

namespace OBDFusion.Views;

/// <summary>
/// Collection view that supports three columns, a name, large image, and text
/// </summary>
public partial class NameDetailsImageLargeImageWithTextView : ContentView
{
    /// <summary>
    /// Constructor
    /// </summary>
    public NameDetailsImageLargeImageWithTextView()
    {
        // The image properties below are set after InitializeComponent, because the named controls
        // are null until then.
        InitializeComponent();

        // Every row shows the same chevron, taken from the shared configuration.
        edgeImage.ImageSource = UiConfigurationService.ChevronImageSource;
        // AspectFit shows the whole image without cropping, leaving empty bands when the aspect
        // ratios differ.
        largeImage.Aspect = Aspect.AspectFit;
    }

    /// <summary>
    /// Called when the image path changes
    /// </summary>
    /// <param name="detailsImageRow">The row whose image path changed</param>
    /// <param name="imagePath">The new image path</param>
    private static void ImagePathPropertyChanged(NameDetailsImageRow detailsImageRow, string imagePath)
    {
        // Convert the path to an image source
        detailsImageRow.MainImageSource = ImageSource.FromFile(imagePath);
    }

    /// <summary>
    /// Called when the accessibility path changes
    /// </summary>
    /// <param name="detailsImageRow">The row whose accessibility path changed</param>
    /// <param name="accessibilityPath">The new accessibility path</param>
    private static void AccessibilityPathPropertyChanged(NameDetailsImageRow detailsImageRow, string accessibilityPath)
    {
        // Convert the path to an image source
        detailsImageRow.MainImageSource = ImageSource.FromFile(accessibilityPath);
    }
}
