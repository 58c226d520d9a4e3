namespace WelmeBex.Mvvm.Core.Primitives;

/// <summary>
/// A list of the items a view shows, whose rows tell of their own changes; with
/// <see cref="UpdateOnMainThread"/>, those changes may come from any thread.
/// </summary>
public class ObservableItemsSourceCollection<T>(IEnumerable<T> items, bool updateOnMainThread = false) : List<T>(items)
{
    public bool UpdateOnMainThread { get; } = updateOnMainThread;
}
