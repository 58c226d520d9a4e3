namespace WelmeBex.Dashboards;

/// <summary>
/// Colours a swatch layout by the swatch of the given kind.
/// </summary>
public class SwatchColorHandler<TSwatch>
{
}
