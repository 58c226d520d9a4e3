namespace WelmeBex.Mvvm.Core.Extensions;

/// <summary>
/// Items offered as the options of a selector, by their text, and taken back by the index chosen.
/// </summary>
public static class OptionExtensions
{
    /// <summary>
    /// The items' texts, and the index of the selected item (-1 when it is none of them).
    /// </summary>
    public static (string[] Options, int SelectedIndex) GetOptionsListAndSelectedIndex<T>(this IEnumerable<T> items, T selected)
    {
        var list = items.ToList();
        return (list.Select(item => item?.ToString() ?? string.Empty).ToArray(), list.IndexOf(selected));
    }

    /// <summary>
    /// The item at the index chosen from the options that the items gave.
    /// </summary>
    public static T GetItemFromOptions<T>(this IEnumerable<T> items, IList<string> options, int index) => items.ElementAtOrDefault(index);
}
