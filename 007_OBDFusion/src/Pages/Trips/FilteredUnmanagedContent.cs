using BigGustave;
using WelmeBex.Utilities.TripManagement;

namespace OBDFusion.Pages.Trips;

/// <summary>
/// An image's PNG content, read from a resource of the app, shown with one colour redrawn as another.
/// </summary>
public sealed class FilteredUnmanagedContent
{
    private readonly byte[] png;

    private FilteredUnmanagedContent(byte[] png) => this.png = png;

    public static FilteredUnmanagedContent LoadFromImageResource(string resourceName)
    {
        using var stream = typeof(FilteredUnmanagedContent).Assembly.GetManifestResourceStream(resourceName)!;
        using var memory = new MemoryStream();
        stream.CopyTo(memory);
        return new(memory.ToArray());
    }

    /// <summary>
    /// The content as PNG with each pixel of the one colour drawn in the other, its alpha kept.
    /// </summary>
    public byte[] Filter(Color outColor, Color toColor)
    {
        outColor.ToRgba(out byte outR, out byte outG, out byte outB, out _);
        toColor.ToRgba(out byte toR, out byte toG, out byte toB, out _);
        var image = Png.Open(png);
        var builder = PngBuilder.Create(image.Width, image.Height, true);
        for (var y = 0; y < image.Height; y++)
        {
            for (var x = 0; x < image.Width; x++)
            {
                var pixel = image.GetPixel(x, y);
                builder.SetPixel(pixel.R == outR && pixel.G == outG && pixel.B == outB ? new Pixel(toR, toG, toB, pixel.A, false) : pixel, x, y);
            }
        }

        return builder.Save();
    }
}

public partial class PinImage
{
    public static readonly BindableProperty EventTypeProperty = BindableProperty.Create(nameof(EventType), typeof(TripEventType), typeof(PinImage), propertyChanged: OnEventTypePropertyChanged);

    public Color FilterOutColor { get; set; }

    public Color FilterToColor { get; set; }

    /// <summary>
    /// Shows the content with the filter's out colour drawn in its to colour.
    /// </summary>
    public FilteredUnmanagedContent UnmanagedSource
    {
        set
        {
            var filtered = value.Filter(FilterOutColor, FilterToColor);
            Source = ImageSource.FromStream(() => new MemoryStream(filtered));
        }
    }
}
