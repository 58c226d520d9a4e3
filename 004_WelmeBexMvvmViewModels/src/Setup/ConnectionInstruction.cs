namespace WelmeBex.Mvvm.ViewModels.Setup;

/// <summary>
/// Holds one row of the connection instructions. Every value except CanPerformAction is set at
/// construction only.
/// </summary>
public class ConnectionInstruction
{
    private readonly string instruction;
    private readonly string actionName;
    private readonly Func<Task> onActionAsync;
    private bool canPerformAction;

    public string Instruction
    {
        init { instruction = value; }
    }

    /// <summary>
    /// This has no setter or initializer, so it always keeps its default value of false.
    /// </summary>
    public bool HasAction { get; }

    public string ActionName
    {
        init { actionName = value; }
    }

    public Func<Task> OnActionAsync
    {
        init { onActionAsync = value; }
    }

    public bool CanPerformAction
    {
        set => canPerformAction = value;
    }
}
