/*
 * Turns one connection step into a row the setup page lists: the text to show, a caption and async
 * callback for an optional action button, and whether that button is live. Rows are fixed once
 * built through init setters, and only CanPerformAction can change afterwards.
 */
namespace WelmeBex.Mvvm.ViewModels.Setup;

public class ConnectionInstruction
{
    /// <summary>
    /// The row of a connection step: its name and details, with its fix as the action.
    /// </summary>
    internal static ConnectionInstruction Convert(ConnectionStatusModel status) => new()
    {
        Instruction = string.IsNullOrEmpty(status.Details) ? status.Name : $"{status.Name}: {status.Details}",
        ActionName = status.ActionName,
        OnActionAsync = () => status.performActionCommand.ExecuteAsync(null)
    };

    private readonly string instruction;
    private readonly string actionName;
    private readonly Func<Task> onActionAsync;
    /// <summary>
    /// The only mutable state; callers set it after building a row to decide whether its button is
    /// enabled.
    /// </summary>
    private bool canPerformAction;

    public string Instruction
    {
        get => instruction;
        init { instruction = value; }
    }

    public bool HasAction { get; }

    public string ActionName
    {
        get => actionName;
        init { actionName = value; }
    }

    public Func<Task> OnActionAsync
    {
        get => onActionAsync;
        init { onActionAsync = value; }
    }

    public bool CanPerformAction
    {
        get => canPerformAction;
        set => canPerformAction = value;
    }
}
