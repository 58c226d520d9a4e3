namespace WelmeBex.Mvvm.Core.Primitives;

/// <summary>
/// What a choice of options shows: lists of options, any number of each picked.
/// </summary>
public class ChooseOptionsParams
{
    public MultipleOptionSelections MultipleOptionSelections { get; } = new();
}

/// <summary>
/// The lists of options of a choice.
/// </summary>
public class MultipleOptionSelections : List<MultipleSelectionParams>
{
    public void AddSelections(MultipleSelectionParams selections) => Add(selections);
}

/// <summary>
/// Options of which any number may be picked; once the choice is made, Selections holds those
/// picked.
/// </summary>
public class MultipleSelectionParams(IEnumerable<MultipleOptionItem> options)
{
    public MultipleOptionItem[] Options { get; } = [.. options];

    public IEnumerable<MultipleOptionItem> Selections => Options.Where(option => option.IsSelected);
}
