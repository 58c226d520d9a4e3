namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Where a launcher page may be shown.
/// </summary>
public enum PageAvailability
{
    Launcher
}
