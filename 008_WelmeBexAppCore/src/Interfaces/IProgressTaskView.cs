namespace WelmeBex.AppCore.Interfaces;

/// <summary>
/// A progress view of a task that may be cancelled, open until dismissed.
/// </summary>
public interface IProgressTaskView
{
    IProgress<double> Progress { get; }

    CancellationTokenSource CancellationTokenSource { get; }

    Task DismissAsync();
}

/// <summary>
/// What a cancel action gives: whether the cancel ends the prompt, and a value.
/// </summary>
public class CancelActionResult
{
    public bool? RecallCancelAction { get; init; }

    public object Value { get; set; }
}

public class CancelInputActionResult
{
    public CancelActionResult CancelActionResult { get; init; }
}
