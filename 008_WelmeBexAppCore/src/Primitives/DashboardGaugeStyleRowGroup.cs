namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// The gauge style rows of one group, under the group's name.
/// </summary>
public class DashboardGaugeStyleRowGroup(string name, IEnumerable<DashboardGaugeStyleRow> rows) : List<DashboardGaugeStyleRow>(rows)
{
    public string Name { get; } = name;
}
