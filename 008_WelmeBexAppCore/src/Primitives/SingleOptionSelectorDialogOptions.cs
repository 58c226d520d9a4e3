/*
 * Options for a single-choice selector: an initial choice, an optional "none" entry with its text,
 * title and footer details, a cancel button and its text, and a delete callback.
 */
using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.AppCore.Primitives;

public class SingleOptionSelectorDialogOptions
{
    private readonly string mTitleDetails;
    private readonly string mFooterDetails;
    private readonly bool mDisplayCancelButton;
    private readonly string mCancelButtonText;
    private readonly Func<SingleOptionItem, Task<bool>>? mDeleteOptionAsync;

    /// <summary>
    /// False unless set, and SelectNoneText stays null unless given.
    /// </summary>
    public bool AllowSelectionNone { get; init; }

    public string SelectNoneText { get; init; }

    /// <summary>
    /// The option selected when the selector opens.
    /// </summary>
    public SingleOptionItem InitialSelection { get; init; }

    public string TitleDetails
    {
        get => mTitleDetails;
        init => mTitleDetails = value;
    } // TitleDetails

    public string FooterDetails
    {
        get => mFooterDetails;
        init => mFooterDetails = value;
    } // FooterDetails

    public bool DisplayCancelButton
    {
        get => mDisplayCancelButton;
        init => mDisplayCancelButton = value;
    } // DisplayCancelButton

    public string CancelButtonText
    {
        get => mCancelButtonText;
        init => mCancelButtonText = value;
    } // CancelButtonText

    /// <summary>
    /// Receives the item to delete and returns a task with a bool result; null when no callback is
    /// given.
    /// </summary>
    public Func<SingleOptionItem, Task<bool>>? DeleteOptionAsync
    {
        get => mDeleteOptionAsync;
        init => mDeleteOptionAsync = value;
    } // DeleteOptionAsync
}
