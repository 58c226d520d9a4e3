namespace WelmeBex.Dashboards;

/// <summary>
/// An interface that provides an interaction point between the ArcGauge and its ArcGaugePageLayout.
/// </summary>
public interface IDashboardPageLayout : IDashboardLayout
{
    /// <summary>
    /// Gets the dashboard page.
    /// </summary>
    /// <value>The dashboard page.</value>
    SingleDashboardPage Dashboard { get; }

    /// <summary>
    /// Lets go of the layout's views.
    /// </summary>
    void Deflate();

    /// <summary>
    /// Lets go of the layout for good, its views first.
    /// </summary>
    void Dispose() => Deflate();

    void ShowLoadingErrorMessage();

    void ShowBackupLoadedMessage();

    /// <summary>
    /// The dashboard's layout changed: lays the gauges out again.
    /// </summary>
    void InvokeLayoutChanged() => InvalidateLayout();
}
