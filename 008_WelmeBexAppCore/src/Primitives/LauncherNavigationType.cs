namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// How the launcher's views are shown: as pages, or as the items of a flyout.
/// </summary>
public enum LauncherNavigationType
{
    Pages,
    FlyoutItems
}
