using WelmeBex.Graphing;

namespace WelmeBex.Mvvm.ViewModels.Logs;

/// <summary>
/// Source and destination graph cells passed together as one command parameter for moving a graph.
/// </summary>
public class MoveGraphCommandParameters
{
    public GraphRowColumn FromRowColumn { get; init; }
    public GraphRowColumn ToRowColumn { get; init; }

    /// <summary>
    /// The numbers of the graphs the items go from and to.
    /// </summary>
    public int FromGraph { get; init; }
    public int ToGraph { get; init; }

    /// <summary>
    /// False copies the items instead.
    /// </summary>
    public bool Move { get; init; } = true;

    /// <summary>
    /// The PID names or labels of the items.
    /// </summary>
    public string[] MatchingItems { get; init; } = [];
}
