namespace WelmeBex.Mvvm.Core.Primitives;

/// <summary>
/// The pointer a view shows: the default one, or the wait cursor while work runs.
/// </summary>
public enum Cursors
{
    Default,
    Wait,
}
