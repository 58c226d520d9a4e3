namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// A page that a link in the app opens: Upgrade, the extras to buy.
/// </summary>
public enum PageLink
{
    Upgrade
}
