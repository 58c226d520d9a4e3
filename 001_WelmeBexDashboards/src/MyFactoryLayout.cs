using Microsoft.Maui.Graphics;
using WelmeBex.Dashboards.Gauges;

namespace WelmeBex.Dashboards;

/// <summary>
/// The factory dashboard layout: gauge views on a fixed design rectangle, in drawing order.
/// </summary>
public class MyFactoryLayout : IDashboardPageLayout
{
    /// <summary>
    /// The views, back to front.
    /// </summary>
    private readonly List<IGaugeView> views = new();

    public MyFactoryLayout(RectF rect) => this.Rect = rect;

    /// <summary>
    /// The design rectangle the gauges' positions are measured against.
    /// </summary>
    public RectF Rect { get; }

    /// <summary>
    /// Not a page of the dashboard manager: none.
    /// </summary>
    public SingleDashboardPage Dashboard => null;

    public string EmptyText { get; set; }

    /// <summary>
    /// The colour and font of the layout's texts.
    /// </summary>
    public Color FontColor { get; set; }

    public string FontPath { get; set; }

    /// <summary>
    /// Raised as the layout is drawn again, for the view that shows it.
    /// </summary>
    public event EventHandler LayoutInvalidated;

    /// <summary>
    /// The rectangle is fixed: the gauges are drawn again in it.
    /// </summary>
    public void InvalidateLayout() => LayoutInvalidated?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Draws the layout again in its colours.
    /// </summary>
    public void UpdateColorHandler() => InvalidateLayout();

    public void AddView(IGaugeView gauge) => this.views.Add(gauge);

    public void RemoveView(IGaugeView gauge) => this.views.Remove(gauge);

    public void Clear() => this.views.Clear();

    public void BringViewToFront(IGaugeView view)
    {
        if (this.views.Remove(view))
        {
            this.views.Add(view);
        }
    }

    public void SendViewToBack(IGaugeView view)
    {
        if (this.views.Remove(view))
        {
            this.views.Insert(0, view);
        }
    }

    /// <summary>
    /// The layout draws no edit frame and no head-up display of its own.
    /// </summary>
    public void NotifyChildInEditModeChanged(bool isInEditMode) { }

    public void SetHudMode(bool hudModeEnabled) { }

    public void Deflate() => this.Clear();

    public void ShowLoadingErrorMessage() => this.EmptyText = "The dashboard could not be loaded.";

    public void ShowBackupLoadedMessage() => this.EmptyText = "The dashboard was loaded from its backup.";
}
