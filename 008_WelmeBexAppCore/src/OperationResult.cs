namespace WelmeBex.AppCore;

/// <summary>
/// What the user chose in a dialog.
/// </summary>
public enum OperationResult
{
    Cancelled,
    OK,
    No,
    Retry,
}

/// <summary>
/// An action sheet's option: its text and the result it stands for.
/// </summary>
public record ActionSheetOption(string Text, OperationResult Result);
