/*
 * Options for a multiple-choice selector: a toggle-all caption and whether a selection is
 * required.
 */
namespace WelmeBex.AppCore.Primitives;

public class MultipleOptionSelectorDialogOptions
{
    private readonly bool mRequireSelection;

    public string ToggleAllCaption { get; init; }

    public bool RequireSelection
    {
        get => mRequireSelection;
        init => mRequireSelection = value;
    }
}
