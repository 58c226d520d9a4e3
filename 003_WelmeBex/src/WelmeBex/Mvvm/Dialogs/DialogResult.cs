namespace WelmeBex.Mvvm.Dialogs;

/// <summary>
/// How the user left a dialog: confirmed it, asked for its content to be refreshed, or met an error.
/// </summary>
public class DialogResult
{
    public bool Confirmed { get; init; }

    public bool RefreshContent { get; init; }

    public Exception? Exception { get; init; }
}
