/*
 * Records how a user closed an action sheet: cancel, the destructive button, or a numbered button.
 */
namespace WelmeBex.AppCore.Primitives;

public class ActionSheetResult
{
    private readonly bool mSelectedCancel;
    private readonly bool mSelectedDestruction;
    private readonly int mSelectedButtonIndex;

    public bool SelectedCancel
    {
        get => mSelectedCancel;
        init => mSelectedCancel = value;
    }

    public bool SelectedDestruction
    {
        get => mSelectedDestruction;
        init => mSelectedDestruction = value;
    }

    public int SelectedButtonIndex
    {
        get => mSelectedButtonIndex;
        init => mSelectedButtonIndex = value;
    }

    /// <summary>
    /// The text of the chosen button, destruction included; null when none was chosen.
    /// </summary>
    public string? SelectedValue { get; init; }

    /// <summary>
    /// A plain button counts only when neither flag is set and the index is not negative; index 2
    /// with no flags gives true, while index -1 or a set destruction flag gives false.
    /// </summary>
    public bool WasButtonSelected => !mSelectedCancel && !mSelectedDestruction && mSelectedButtonIndex >= 0;
}
