namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Whether there is new content to download.
/// </summary>
public class HasUpdateArgs(bool hasUpdate) : EventArgs
{
    public bool HasUpdate { get; } = hasUpdate;
}
