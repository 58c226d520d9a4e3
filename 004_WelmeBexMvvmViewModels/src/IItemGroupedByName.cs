namespace WelmeBex.Mvvm.ViewModels;

/// <summary>
/// A list of item groups, each named.
/// </summary>
public interface IItemGroupedByName<TGroup> : IEnumerable<TGroup>
{
}
