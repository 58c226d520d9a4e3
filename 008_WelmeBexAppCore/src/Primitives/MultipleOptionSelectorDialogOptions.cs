namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Options for a multi-choice dialog; RequireSelection defaults to false.
/// </summary>
public class MultipleOptionSelectorDialogOptions
{
    private readonly bool mRequireSelection;

    public bool RequireSelection
    {
        init => mRequireSelection = value;
    }
}
