using WelmeBex.Graphing;

namespace WelmeBex.Mvvm.ViewModels.Logs;

/// <summary>
/// Source and destination graph cells passed together as one command parameter for moving a graph.
/// </summary>
public class MoveGraphCommandParameters
{
    public GraphRowColumn FromRowColumn { get; init; }
    public GraphRowColumn ToRowColumn { get; init; }
}
