using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Display options for a single-choice dialog, set once at creation.
/// </summary>
public class SingleOptionSelectorDialogOptions
{
    private readonly string mTitleDetails;
    private readonly string mFooterDetails;
    private readonly bool mDisplayCancelButton;
    private readonly string mCancelButtonText;
    private readonly Func<SingleOptionItem, Task<bool>>? mDeleteOptionAsync;

    public string TitleDetails
    {
        init => mTitleDetails = value;
    } // TitleDetails

    public string FooterDetails
    {
        init => mFooterDetails = value;
    } // FooterDetails

    public bool DisplayCancelButton
    {
        init => mDisplayCancelButton = value;
    } // DisplayCancelButton

    public string CancelButtonText
    {
        init => mCancelButtonText = value;
    } // CancelButtonText

    /// <summary>
    /// When given, called per item to delete; its boolean result reports whether deletion went
    /// through.
    /// </summary>
    public Func<SingleOptionItem, Task<bool>>? DeleteOptionAsync
    {
        init => mDeleteOptionAsync = value;
    } // DeleteOptionAsync
}
