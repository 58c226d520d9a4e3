namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Whether text was put on the clipboard, and the platform's error when not.
/// </summary>
public record ClipboardResult(bool IsSuccess, string Error = null);
