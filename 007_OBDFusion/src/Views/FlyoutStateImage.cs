namespace OBDFusion.Views;

/// <summary>
/// The flyout menu's image of the flyout's layout: a tap runs its ClickedCallback.
/// </summary>
public class FlyoutStateImage : Image
{
    public FlyoutStateImage()
    {
        var tap = new TapGestureRecognizer();
        tap.Tapped += (sender, e) => ClickedCallback?.Invoke(this, e);
        GestureRecognizers.Add(tap);
    }

    public EventHandler? ClickedCallback { get; set; }

    /// <summary>
    /// Shows the image of the given file; animated, the old image fades out and the new one in.
    /// </summary>
    public async Task SetSource(string file, bool animated)
    {
        if (animated)
            await this.FadeTo(0, 125);
        Source = file;
        if (animated)
            await this.FadeTo(1, 125);
    }
}
