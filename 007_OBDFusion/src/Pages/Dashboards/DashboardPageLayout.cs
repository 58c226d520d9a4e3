/*
 * Lays out one dashboard page's gauge views in an absolute layout, sizing each in proportion to
 * the page from its location's percentages. Each change to the children is queued onto the main
 * thread. Calls can therefore come from any thread, but they take effect later and in the order
 * queued. The order of the children decides which gauge draws on top.
 */
using Microsoft.Maui.Layouts;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;

namespace OBDFusion.Pages.Dashboards;

/// <summary>
/// The view of one dashboard page: its gauges, each placed and sized by its location, in percent
/// of the page.
/// </summary>
public class DashboardPageLayout(SingleDashboardPage dashboard) : AbsoluteLayout, IDashboardPageLayout
{
    public SingleDashboardPage Dashboard { get; } = dashboard;

    public string EmptyText { get; set; } = string.Empty;

    public void InvalidateLayout() => MainThread.BeginInvokeOnMainThread(() =>
    {
        foreach (var view in Children.OfType<IGaugeView>())
        {
            Place(view);
        }
    });

    public void AddView(IGaugeView gauge) => MainThread.BeginInvokeOnMainThread(() =>
    {
        // The view is placed before it is added, so it arrives with its bounds already set.
        Place(gauge);
        Add(gauge);
    });

    public void RemoveView(IGaugeView gauge) => MainThread.BeginInvokeOnMainThread(() => Remove(gauge));

    void IDashboardLayout.Clear() => MainThread.BeginInvokeOnMainThread(Clear);

    public void BringViewToFront(IGaugeView view) => MainThread.BeginInvokeOnMainThread(() =>
    {
        // Removing and re-adding the view moves it to the end of the children, so it is drawn last
        // and appears on top. SendViewToBack inserts it at 0 instead.
        Remove(view);
        Add(view);
    });

    public void SendViewToBack(IGaugeView view) => MainThread.BeginInvokeOnMainThread(() =>
    {
        Remove(view);
        Insert(0, view);
    });

    public void NotifyChildInEditModeChanged(bool isInEditMode)
    {
    }

    /// <summary>
    /// A head-up display shows the page mirrored, to be read from the windscreen.
    /// </summary>
    public void SetHudMode(bool hudModeEnabled) => ScaleX = hudModeEnabled ? -1 : 1;

    public void Deflate() => MainThread.BeginInvokeOnMainThread(Clear);

    public void ShowLoadingErrorMessage() => EmptyText = "The dashboard could not be loaded.";

    public void ShowBackupLoadedMessage() => EmptyText = "The dashboard was loaded from its backup.";

    private void Place(IGaugeView gauge)
    {
        var location = gauge.Location;
        SetLayoutFlags(gauge, AbsoluteLayoutFlags.All);
        // Flags All make every bound a proportion of the page. For example, left 25, top 10, width
        // 50 and height 30 percent give Rect(0.25, 0.1, 0.5, 0.3).
        SetLayoutBounds(gauge, new Rect(location.LeftPercentage / 100, location.TopPercentage / 100, location.WidthPercentage / 100, location.HeightPercentage / 100));
    }
}
