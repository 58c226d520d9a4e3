namespace WelmeBex.Dashboards;

/// <summary>
/// A dashboard layout that a drawing thread draws again in the background, every
/// <see cref="LoopDelay"/> milliseconds: one that is no page of the dashboard manager.
/// </summary>
public class DashboardDrawingInBackgroundConfiguration(IDashboardPageLayout layout)
{
    public IDashboardPageLayout Layout { get; } = layout;

    public int LoopDelay { get; init; } = 100;
}
