using WelmeBex.Mvvm.Core.Primitives;
using Microsoft.Maui.Controls;  

namespace OBDFusion.Views;

/// <summary>
/// Collection view that supports two columns, name and with an image
/// </summary>
public partial class NameDetailsImageView : ContentView
{
    /// <summary>
    /// Constructor
    /// </summary>
    public NameDetailsImageView()
    {
        // The edge image is assigned after the controls exist.
        InitializeComponent();

        // Every row shows the same chevron image.
        edgeImage.ImageSource = UiConfigurationService.ChevronImageSource;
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

    /// <summary>
    /// Called when the image is labeled as a red X mark for showing DTCs
    /// </summary>
    /// <param name="detailsImageRow">The row whose x-mark flag changed</param>
    /// <param name="xMark">True to show the x-mark</param>
    private static void XMarkPropertyChanged(NameDetailsImageRow detailsImageRow, bool xMark)
    {
        // Clearing the flag does not restore the earlier image; only setting it to true swaps the
        // image.
        if (!xMark)
        {
            return;
        }

        // Only set the DTC mark image
        detailsImageRow.MainImageSource = ImageSource.FromFile("DtcXMark.png");
    }
}
