namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// How the app's pages are navigated: a shell with its menu, or a navigation page over the
/// launcher.
/// </summary>
public enum AppNavigationMode
{
    Shell,
    NavigationPage
}
