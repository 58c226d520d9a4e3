namespace WelmeBex.AppCore.Services;

/// <summary>
/// Where the navigation service launches a page from.
/// </summary>
public enum ScreenLaunchLocation
{
    /// <summary>
    /// The first page of the app's navigation stack.
    /// </summary>
    Root
}
