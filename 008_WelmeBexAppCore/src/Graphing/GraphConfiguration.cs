namespace WelmeBex.Graphing;

/// <summary>
/// The settings of one graph of a log, which the user edits.
/// </summary>
public class GraphConfiguration
{
}
