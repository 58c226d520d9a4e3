/*
 * Describes how a modal is shown, through three flags set only in an object initializer.
 */
namespace WelmeBex.AppCore.Primitives;

public readonly struct ModalPresentationStyle
{
    private readonly bool mDisplayFullScreen;
    private readonly bool mDisplayAsFormSheet;
    private readonly bool mAllowDismissingOutsideOfDialog;

    /// <summary>
    /// Each read builds a fresh value; full screen leaves form-sheet display and outside dismissal
    /// off.
    /// </summary>
    public static ModalPresentationStyle FullScreen => new() { DisplayFullScreen = true };

    /// <summary>
    /// The form sheet preset is the only one that allows dismissing by tapping outside the dialog.
    /// </summary>
    public static ModalPresentationStyle FormSheet => new() { DisplayAsFormSheet = true, AllowDismissingOutsideOfDialog = true };

    public bool DisplayFullScreen
    {
        init => mDisplayFullScreen = value;
    } // DisplayFullScreen

    public bool DisplayAsFormSheet
    {
        init => mDisplayAsFormSheet = value;
    } // DisplayAsFormSheet

    public bool AllowDismissingOutsideOfDialog
    {
        init => mAllowDismissingOutsideOfDialog = value;
    } // AllowDismissingOutsideOfDialog
} // ModalPresentationStyle
