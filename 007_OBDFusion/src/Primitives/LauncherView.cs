using WelmeBex.AppCore.Primitives;

namespace OBDFusion.Primitives;

/// <summary>
/// A launcher tile's face: the page's image above its title.
/// </summary>
public class LauncherView : ContentView
{
    public LauncherView(LauncherPageItem launcherPageItem)
    {
        BindingContext = launcherPageItem;
        var image = new Image();
        image.SetBinding(Image.SourceProperty, nameof(LauncherPageItem.ImageSource80));
        var title = new Label { HorizontalTextAlignment = TextAlignment.Center };
        title.SetBinding(Label.TextProperty, nameof(LauncherPageItem.Title));
        Content = new VerticalStackLayout { image, title };
    }
}
