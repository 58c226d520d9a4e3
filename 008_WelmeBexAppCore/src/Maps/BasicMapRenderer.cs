namespace WelmeBex.AppCore.Maps
{
    /// <summary>
    /// The app's map renderers: a view that shows the map and draws on it through its dispatcher.
    /// </summary>
    public abstract class BasicMapRenderer : ContentView
    {
    }
}
