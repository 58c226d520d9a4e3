namespace WelmeBex.Dashboards;

/// <summary>
/// The swatch of a dashboard of PID values.
/// </summary>
public class PIDValuesDashSwatch
{
}
